/*
 * Aims a bolt around its parent Wizard with the player's left stick and, when a face button is
 * pressed after the cooldown, fires it straight on, recording the button as type. Reset, run on
 * any contact here and by Ball and Debris, returns it to aiming with its collider off.
 */
using UnityEngine;

public enum BehaviorType {A, B, X, Y};

public class Bolt : MonoBehaviour {

	public Vector2 Direction = new Vector2(0,1);
	public float distance = 1;

	private bool aiming = true;

	public float speed = 200;

	public BehaviorType type;

	public int index;

	private float timer;
	public float respawn = 2;
	public float delay = 0.75f;

	public TrailRenderer trailRenderer;

	private float trailTime;
	private Wizard wizard;
	private AudioSource _source;

	// Use this for initialization
	void Start () {
		wizard = transform.parent.gameObject.GetComponent<Wizard>();
		_source = gameObject.GetComponent<AudioSource>();
	}

	//Called when the script instance is being loaded
	void Awake() {
		trailTime = trailRenderer.time; 
	}
	
	// Update is called once per frame
	void Update () {
		if(aiming)
		{
			// Reset sets the trail time to -10 as a marker; the saved value is restored here once
			// aiming resumes.
			if(trailRenderer.time == -10)
				trailRenderer.time = trailTime;

			Vector2 present = new Vector2(Input.GetAxis("LeftThumbstickX" + index), Input.GetAxis("LeftThumbstickY" + index));

			// Stick input under 0.2 is ignored as a dead zone, leaving the aim unchanged.
			if(present.magnitude > 0.2f)
			{
				present.Normalize();

				Direction = Vector2.Lerp(Direction, present, Time.deltaTime * 10);
				Direction.Normalize();
			}

			transform.localPosition = new Vector3(Direction.x * distance, Direction.y * distance, -0.25f);

			timer -= Time.deltaTime;

			if(Input.GetButton("ButtonX" + index) || Input.GetButton("ButtonY" + index) || Input.GetButton("ButtonA" + index) || Input.GetButton("ButtonB" + index))
			{
				if(timer <= 0)
				{
					if(Input.GetButton("ButtonX" + index))
						type = BehaviorType.X;
					else if(Input.GetButton("ButtonY" + index))
						type = BehaviorType.Y;
					else if(Input.GetButton("ButtonA" + index))
						type = BehaviorType.A;
					else 
						type = BehaviorType.B;
					aiming = false;
					// Life is an int, so Life / 4 is 1 only at 4 lives: with delay 0.75 the
					// cooldown is 0.75 then, 0.65 at fewer.
					timer = delay - (1 - wizard.Life / 4) * 0.1f;
					_source.Play();
				}
			}
			
		}
		else
		{
			collider.enabled = true;
			transform.position = transform.position + new Vector3(Direction.x, Direction.y, 0) * speed * Time.deltaTime;
		}
	}

	public void Reset()
	{
		Reset(false);
	}

	public void Reset(bool extraDelay)
	{
		trailRenderer.time = -10;
		collider.enabled = false;
		aiming = true;
		timer += extraDelay ? (delay - (1 - wizard.Life / 4) * 0.1f) : 0;
	}

	public void OnTriggerEnter(Collider other)
	{
		Reset();
	}

	public void OnCollisionEnter(Collision collision)
	{
		Reset();
	}
}
