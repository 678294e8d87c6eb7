/*
 * Pulses the material's outline glow and, when a Bolt enters its trigger, pushes itself and its
 * coupled Ball in the direction set by the button that fired that bolt.
 */
using UnityEngine;

public class Debris : MonoBehaviour {

	public Ball CoupledDebris;

	public Material Material;

	public Color GlowColor;
	public float GlowSpeed;

	private Color color;

	public float Index;
	private float _angle;

	// Use this for initialization
	void Start () {
		color = Color.black;
		_angle = Index * Mathf.PI;
	}
	
	// Update is called once per frame
	void Update () {
		var current = (Mathf.Cos(_angle) + 1) * 0.5f;

		// (cos+1)/2 runs from 0 to 1; the tenth power keeps it near 0 most of the cycle (0.5 gives
		// about 0.001), so the glow is a short flash.
		current = Mathf.Pow(current, 10);
		Material.SetColor("_OutlineColor", Color.Lerp(color, GlowColor, current));

		_angle += Time.deltaTime * GlowSpeed;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Bolt")
		{
			Bolt bolt = other.gameObject.GetComponent<Bolt>();
			bolt.Reset(true);
			
			Vector3 Direction = Vector3.zero;
			switch(bolt.type)
			{
			case BehaviorType.A:
				Direction = new Vector3(0,-1,0);
				break;
			case BehaviorType.B:
				Direction = new Vector3(1,0,0);
				break;
			case BehaviorType.X:
				Direction = new Vector3(-1,0,0);
				break;
			case BehaviorType.Y:
				Direction = new Vector3(0,1,0);
				break;

			}

			rigidbody.AddForce(Direction * 200);
			CoupledDebris.rigidbody.AddForce(Direction * 200);
		}
	}
}
