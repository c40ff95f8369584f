using UnityEngine;

/// <summary>
/// Tags an AudioSource's object with the SoundName used to look it up.
/// </summary>
public class SoundClass : MonoBehaviour {

	public SoundName name;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
