using UnityEngine;

public class Menu : MonoBehaviour {

	public string Scene;

	/// <summary>
	/// Starts true so a key held at load must be released first.
	/// </summary>
	private bool keyPressed = true;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if(!keyPressed && Input.anyKey)
		{
			Application.LoadLevel(Scene);
		}
		keyPressed = Input.anyKey;
	}
}
