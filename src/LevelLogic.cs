/*
 * Runs a level's flow on top of the shared GameManager. Awake switches the UI to the gameplay
 * screen and caches all Passenger-tagged objects. Start plays gameplay music and, after level 1,
 * moves the player to its start marker, beginning the passenger sequence at once on levels 4 and
 * 6. Update polls the static Parking flags; after a park it clears the goal markers and either
 * wins (levels 2, 4, 6) or runs the passenger sequence (levels 1, 3, 5). That sequence pauses the
 * Timer, swaps to an animation camera and walks passengers toward the bus. It ends in a win on odd
 * levels and returns control on even ones.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelLogic : MonoBehaviour {

    public GameObject mainCamera;
    public GameObject animationCamera;

    /// <summary>
    /// Indexed by level minus one, so this array needs one entry per level starting at level 1.
    /// </summary>
    [Header("Object Array to change the Aniamtoin Camera Position")]
    public GameObject[] animationCameraPositionObject;
    /// <summary>
    /// Indexed by level minus two because level 1 keeps the bus where it is placed; for example,
    /// level 4 uses busStartPosition[2].
    /// </summary>
    [Header("Bus Start Position")]
    public GameObject[] busStartPosition;

    private int numberOfLevel;
    private int levelCounter;
    private int cameraCounter;
    private int levelSixCounter;

    private float scaleX;
    private float scaleY;
    private float scaleZ;

    private bool isFirstTime;

    private void Awake() {
        InitMethod();
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            ConsoliAds.Instance.HideBanner();
            Singleton<UIManager>.Instance.HideAllUIElement();
            Singleton<GameManager>.Instance.HideRCCCanvas();
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.levelInfoDialog);
            // Captured once, so objects tagged later are not included. PlayPassengersAnimation
            // walks exactly this array.
            Singleton<GameManager>.Instance.passengerGameObjects = GameObject.FindGameObjectsWithTag("Passenger");
        }
    }

    // Use this for initialization
    private void Start () {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            GamePlayBGSoundManageMethod();
            ConsoliAds.Instance.HideBanner();
            if (Singleton<GameManager>.Instance.currentGameLevel != 1) {
                ChangePositionAndRotation(Singleton<GameManager>.Instance.playerGameObject, busStartPosition[Singleton<GameManager>.Instance.currentGameLevel - 2]);
                if (Singleton<GameManager>.Instance.currentGameLevel == 4 || Singleton<GameManager>.Instance.currentGameLevel == 6) {
                    PassengerAnimationMethod();
                }
            }
        }
      
    }

    // Update is called once per frame
    private void Update () {

        // Checked every frame, but the park is acted on only while Parking.isParked is also set.
        // BusParkedSuccessfully clears that flag, so the handling runs once per park.
        if (Parking.playerOnTriggerStayStatus) {
            BusParkedSuccessfully();
        }

        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            // Runs every frame during play, so a banner shown elsewhere is hidden again on the
            // next frame.
            ConsoliAds.Instance.HideBanner();
        } 

    }

    public void BusParkedSuccessfully() {
        if (Parking.isParked) {
            isFirstTime = false;
            Parking.isParked = false;
            HideObjectOnReachedDestination();

            if (Singleton<GameManager>.Instance.currentGameLevel == 1 || 
                Singleton<GameManager>.Instance.currentGameLevel == 3 || 
                Singleton<GameManager>.Instance.currentGameLevel == 5) {
                PassengerAnimationMethod();
            } else {
                Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
            }
        }
    }

    private void HideObjectOnReachedDestination() {
        // Both parking cubes must exist for any of this to run. They are shrunk to zero, moved 100
        // units up and have their colliders disabled, so they are neither seen nor triggered
        // again.
        if (GameObject.Find("FL_Cube") != null && GameObject.Find("BR_Cube") != null) {
            GameObject.Find("BR_Cube").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("FL_Cube").transform.localScale = new Vector3(0, 0, 0);
            GameObject.Find("BR_Cube").transform.localPosition = new Vector3(0, 100, 0);
            GameObject.Find("FL_Cube").transform.localPosition = new Vector3(0, 100, 0);
            GameObject.Find("BR_Cube").GetComponent<BoxCollider>().enabled = false;
            GameObject.Find("FL_Cube").GetComponent<BoxCollider>().enabled = false;
        }

        if (GameObject.Find("mapIndication") != null) {
            GameObject.Find("mapIndication").GetComponent<bl_MiniMapItem>().DestroyItem(true);
        }

        if (GameObject.Find("D_Arrow") != null) {
            GameObject.Find("D_Arrow").transform.localScale = new Vector3(0, 0, 0);
        }

        if (GameObject.Find("ParkingIndication") != null) {
            GameObject.Find("ParkingIndication").transform.localScale = new Vector3(0, 0, 0);
        }

        // Freezes the bus where it parked.
        Singleton<GameManager>.Instance.playerGameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

    /// <summary>
    /// Extra wait after the passengers walk: 3 s on levels 1 and 3, 5 s on levels 4 and 5, 6 s on
    /// level 6. Level 2 starts nothing here.
    /// </summary>
    private void PassengerAnimationMethod() {

        if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
            StartCoroutine(PlayPassengersAnimation(3f));
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 3) {
            StartCoroutine(PlayPassengersAnimation(3f));
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 4) {
            StartCoroutine(PlayPassengersAnimation(5f));
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 5) {
            StartCoroutine(PlayPassengersAnimation(5f));
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 6) {
            StartCoroutine(PlayPassengersAnimation(6f));
        } 
      

    }

    private IEnumerator PlayPassengersAnimation(float wait) {
        // The pause is set again after each later yield, so the Timer stays held for the whole
        // sequence.
        Timer.IsPaused = true;
        // Even levels (4 and 6) reach here from Start and wait 3 s before taking over.
        if (Singleton<GameManager>.Instance.currentGameLevel % 2 == 0) {
            yield return new WaitForSeconds(3f);
        }
        Singleton<GameManager>.Instance.playerGameObject.GetComponent<Rigidbody>().isKinematic = true;
        // Scaling the controls to zero hides them without deactivating them; scale 1 restores them
        // later.
        Singleton<GameManager>.Instance.vehicleControls.transform.localScale = new Vector3(0, 0, 0);
        Timer.IsPaused = true;
        AnimationCameraPosition();
        yield return new WaitForSeconds(2f);
        Timer.IsPaused = true;
        // Passengers start half a second apart, so with n passengers this phase lasts 0.5·n
        // seconds.
        foreach (GameObject walkPassenger in Singleton<GameManager>.Instance.passengerGameObjects) {
            walkPassenger.GetComponent<MonoBehaviour>().enabled =true;
            walkPassenger.GetComponent<Animation>().Play("walk");
            walkPassenger.GetComponent<PassengerMovement>().SetCanWalkStatus(true);
            yield return new WaitForSeconds(0.5f);
        }
        // Example: on level 1 with two passengers, the sequence takes 2 + 1 + 3 + 2 = 8 s from the
        // camera swap to the win.
        yield return new WaitForSeconds(wait);
        Singleton<GameManager>.Instance.vehicleControls.transform.localScale = new Vector3(1, 1, 1);
        yield return new WaitForSeconds(2f);
        Timer.IsPaused = false;
        // Odd levels end here. Even levels give the bus back its physics and restore the main
        // camera so driving continues.
        if (Singleton<GameManager>.Instance.currentGameLevel % 2 != 0) {
            Singleton<GameManager>.Instance.levelManagerObj.GetComponent<LevelManager>().GameWin();
        } else {
            Singleton<GameManager>.Instance.playerGameObject.GetComponent<Rigidbody>().isKinematic = false;
            mainCamera.SetActive(true);
            animationCamera.SetActive(false);
        }
    }

    private void AnimationCameraPosition() {
        ChangePositionAndRotation(animationCamera, animationCameraPositionObject[Singleton<GameManager>.Instance.currentGameLevel - 1]);
        animationCamera.SetActive(true);
        mainCamera.SetActive(false);
    }

    private void ChangePositionAndRotation(GameObject targetObject, GameObject destinationObject) {
        // Local position and rotation are copied, so the result matches in world space only when
        // the target and the marker share a parent space.
        targetObject.transform.localPosition = destinationObject.transform.localPosition;
        targetObject.transform.localRotation = destinationObject.transform.localRotation;
    }

    private void InitMethod() {

    }

    private void GamePlayBGSoundManageMethod() {
        // All sounds stop except button clicks. Gameplay music is stopped before Play so it
        // restarts from the beginning.
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Stop(SoundName.GamePlay);
        Singleton<SoundManager>.Instance.Play(SoundName.GamePlay);
    }

}
