/*
 * Registers this object as the game manager's main camera on Awake. During level play, Start also
 * points the CameraFollow component and the minimap at the player. The follow target is the
 * player's first child: it is stored on the gameplay screen and then read back from there, so the
 * screen and the camera share one target object.
 */
using UnityEngine;

public class CameraSetting : MonoBehaviour {

    private void Awake() {
        Singleton<GameManager>.Instance.mainCameraObject = gameObject;
    }

    // Use this for initialization
    private void Start () {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            CameraAssingingAndPositioning("BusPlayer", 14.08f, 6f);
        }
    }

    // Update is called once per frame
    private void Update () {
	
	}

    /// <summary>
    /// Needs playerGameObject, gamePlayScreenObject and miniMapPlayerGameObject set on the manager,
    /// and the player must have at least one child. The minimap tracks the player root, while the
    /// camera tracks that child at the given distance and height.
    /// </summary>
    public void CameraAssingingAndPositioning(string currentPlayerString, float localDistance, float localHeight) {
        Singleton<GameManager>.Instance.gamePlayScreenObject.GetComponent<UIGamePlayScreen>().cameraFollowObj = Singleton<GameManager>.Instance.playerGameObject.transform.GetChild(0).gameObject;
        gameObject.GetComponent<CameraFollow>().playerCar = Singleton<GameManager>.Instance.gamePlayScreenObject.GetComponent<UIGamePlayScreen>().cameraFollowObj.transform;
        gameObject.GetComponent<CameraFollow>().distance = localDistance;
        gameObject.GetComponent<CameraFollow>().height = localHeight;

        Singleton<GameManager>.Instance.miniMapPlayerGameObject.GetComponent<bl_MiniMap>().m_Target = Singleton<GameManager>.Instance.playerGameObject;
    }
}
