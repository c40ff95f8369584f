using UnityEngine;

/// <summary>
/// Holds no logic; both lifecycle methods are empty.
/// </summary>
public class LevelSelection : MonoBehaviour {

    void Start () {
    }

    // Update is called once per frame
    void Update () {
	}
}
