using UnityEngine;

/// <summary>
/// Game state shared by the scripts across level loads.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public GAME_STATUS gameStatus;
    public int currentGameLevel;
    public GameObject mainCameraObject;
    public GameObject gamePlayScreenObject;
    public GameObject playerGameObject;
    public GameObject miniMapPlayerGameObject;
    public GameObject levelManagerObj;
    public GameObject vehicleControls;
    public GameObject[] passengerGameObjects;
    public GameObject rccCanvas;
    public bool rewardedVideoStatus;
    public bool timeOver;
    public bool enableSteeringVehicle;

    /// <summary>
    /// Kept in Preferences, so the rate-us count outlives the session.
    /// </summary>
    public int rateUsCounter
    {
        get { return Preferences.Instance.RateUs; }
        set { Preferences.Instance.RateUs = value; }
    }

    public void ShowRCCCanvas()
    {
        rccCanvas.SetActive(true);
    }

    public void HideRCCCanvas()
    {
        rccCanvas.SetActive(false);
    }

    public void DisableRCCSound(GameObject player)
    {
        player.GetComponent<RCCCarControllerV2>().soundsOn = false;
    }

    public void EnableRCCSound(GameObject player)
    {
        player.GetComponent<RCCCarControllerV2>().soundsOn = true;
    }

    public void ShowMiniMap()
    {
        miniMapPlayerGameObject.SetActive(true);
    }
}
