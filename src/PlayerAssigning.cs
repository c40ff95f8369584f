/*
 * During level play on level 1 only, Awake points the GameManager's player object at the scene
 * object named BusPlayer; other levels and statuses leave it untouched.
 */
using UnityEngine;

public class PlayerAssigning : MonoBehaviour {

	void Awake () {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            if (Singleton<GameManager>.Instance.currentGameLevel == 1)
            {
                print("player awake-----------------------------------------");
                Singleton<GameManager>.Instance.playerGameObject = GameObject.Find("BusPlayer");
            }
        }
    }
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
