using UnityEngine;

/// <summary>
/// Holds no logic of its own beyond the base Singleton Awake.
/// </summary>
public class NeverDestory : Singleton<NeverDestory> {

	void Awake () {
		// Must call the base Awake, which is hidden rather than overridden.
		base.Awake ();
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
