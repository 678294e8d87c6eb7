/*
 * An object named "Bolt" entering the trigger is sent back to aiming and pushes the ball along its
 * aim; other triggers and any collision play the clip.
 */
using UnityEngine;

public class Ball : MonoBehaviour {

	public AudioClip clip;

	private AudioSource sound;

	// Use this for initialization
	void Start () {
		sound = gameObject.GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Bolt")
		{
			Bolt bolt = other.gameObject.GetComponent<Bolt>();
			bolt.Reset();
			rigidbody.AddForce(bolt.Direction * 300);
		}
		else
		{
			sound.PlayOneShot(clip);
		}
	}

	void OnCollisionEnter()
	{
		sound.PlayOneShot(clip);
	}
}
