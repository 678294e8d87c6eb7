using UnityEngine;
using System.Collections.Generic;

public class Wizard : MonoBehaviour {

	public int index;

	private float _angle;
	private Vector3 _anchor;

	public List<GameObject> Flames = new List<GameObject>();
	public int Life = 4;

	private AudioSource _sound;

	// Use this for initialization
	void Start () {
		// A random phase keeps separate wizards bobbing out of step.
		_angle = UnityEngine.Random.Range(0, Mathf.PI * 2);
		_anchor = transform.position;

		_sound = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		_angle += Time.deltaTime;
		
		transform.position = _anchor + new Vector3(0, Mathf.Sin(_angle) * 0.1f, 0);
	}

	void OnCollisionEnter(Collision collision)
	{
		//Check amount of impact from the relative velocity
		Vector3 impactVelocity = collision.relativeVelocity;

		//If large enough then fire can go out
		if(impactVelocity.magnitude >= 2.5)
		{
			//Hit with enough force, lose one life
			Life--;

			//Turn off fire particles
			foreach(ParticleEmitter emitter in Flames[0].GetComponentsInChildren<ParticleEmitter>())
			{
				emitter.emit = false;
			}
			var light = Flames[0].GetComponentInChildren<Light>();
			light.enabled = false;

			_sound.Play ();

			//Remove flame from list
			Flames.RemoveAt(0);

			checkDeath();
		}

		//Apply force of collision to collider
		collision.rigidbody.AddForce((collision.transform.position - transform.position).normalized * 300);
	}

	void checkDeath ()
	{
		if(Life <= 0) 
			Application.LoadLevel("End" + index);

	}
}
