// Stand-in for the Unity player: builds the levels and runs the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Owns the open level's objects and advances them one input line at a time.
/// </summary>
public class Host {

	private string level;
	private List<GameObject> objects;

	static void Main () {
		var host = new Host("Menu");
		for(string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(host.Step(line));
	}

	public Host (string level) {
		Open(level);
	}

	/// <summary>
	/// Sets both the host's level and the engine's level name, so Step sees a change only when a
	/// script loads another level; the shared sound count restarts.
	/// </summary>
	void Open (string name) {
		level = Application.loadedLevelName = name;
		AudioSource.played = 0;
		// Any level but Arena gets a lone Menu object whose Scene is Arena.
		if(level != "Arena")
		{
			objects = new List<GameObject> { new GameObject(level, typeof(Menu)) };
			objects[0].GetComponent<Menu>().Scene = "Arena";
		}
		else
		{
			var wizard = new GameObject("Wizard", typeof(Collider), typeof(AudioSource), typeof(Wizard)).GetComponent<Wizard>();
			var bolt = new GameObject("Bolt", typeof(Collider), typeof(AudioSource), typeof(TrailRenderer), typeof(Bolt)).GetComponent<Bolt>();
			var ball = new GameObject("Ball", typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(Ball)).GetComponent<Ball>();
			var debris = new GameObject("Debris", typeof(Rigidbody), typeof(Collider), typeof(Debris)).GetComponent<Debris>();
			objects = new List<GameObject> { wizard.gameObject, bolt.gameObject, ball.gameObject, debris.gameObject };
			wizard.index = 1;
			// One Flame child per point of Life, so a fresh wizard shows as many lit flames as
			// life.
			for(int i = 0; i < wizard.Life; i++)
			{
				var flame = new GameObject("Flame", typeof(ParticleEmitter), typeof(Light));
				flame.transform.parent = wizard.transform;
				wizard.Flames.Add(flame);
			}
			bolt.transform.parent = wizard.transform;
			bolt.collider.enabled = false;
			bolt.index = 1;
			bolt.trailRenderer = bolt.gameObject.GetComponent<TrailRenderer>();
			ball.transform.position = new Vector3(0, 2, 0);
			ball.clip = new AudioClip();
			debris.CoupledDebris = ball;
			debris.Material = new Material();
			debris.GlowColor = new Color(1, 0, 0);
			debris.GlowSpeed = 20;
		}
		// Every object gets Awake before any gets Start.
		foreach(var message in new[] { "Awake", "Start" })
			foreach(var o in objects)
				o.SendMessage(message);
	}

	public GameObject Find (string name) {
		return objects.Find(o => o.name == name);
	}

	/// <summary>
	/// Trigger and collide lines send the event to both named objects, each getting the other, only
	/// when both colliders are enabled; for collide, the number becomes the x of the relative
	/// velocity, so collide Wizard Ball 2.5 gives a relative velocity of (2.5, 0, 0).
	/// </summary>
	public string Step (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(line.StartsWith("trigger ") || line.StartsWith("collide "))
		{
			GameObject a = Find(words[1]), b = Find(words[2]);
			if(a.GetComponent<Collider>().enabled && b.GetComponent<Collider>().enabled)
				foreach(var (self, other) in new[] { (a, b), (b, a) })
				{
					if(words[0] == "trigger")
						self.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
					else
						self.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(float.Parse(words[3]), 0, 0), rigidbody = other.GetComponent<Rigidbody>(), transform = other.transform });
				}
		}
		else
		{
			// Only update lines replace the held keys, so a trigger line leaves earlier keys held.
			Input.held = words;
			foreach(var o in objects)
				o.SendMessage("Update");
		}

		// A level loaded by a script during this step opens after all its messages are sent.
		if(Application.loadedLevelName != level)
			Open(Application.loadedLevelName);
		if(level != "Arena")
			return level;

		var wizard = Find("Wizard");
		var bolt = Find("Bolt").GetComponent<Bolt>();
		var debris = Find("Debris").GetComponent<Debris>();
		// Flames counts enabled lights on the wizard and its children; glow is the debris
		// material's red channel.
		return $"Arena | Wizard life {wizard.GetComponent<Wizard>().Life} flames {wizard.GetComponentsInChildren<Light>().Count(l => l.enabled)} at {wizard.transform.position}"
			+ $" | Bolt {(bolt.collider.enabled ? "flying" : "aiming")} {bolt.type} at {bolt.transform.position} | Ball force {Find("Ball").GetComponent<Rigidbody>().force}"
			+ $" | Debris force {debris.rigidbody.force} glow {debris.Material.color.r:F2} | sounds {AudioSource.played}";
	}
}
