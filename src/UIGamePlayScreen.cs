/*
 * The in-level HUD for driving the player bus. When gameStatus is LEVEL_PLAY, Awake wires the
 * buttons, and OnEnable, through init, points the main camera's CameraFollow at the first child of
 * the object named BusPlayer and resets turn-signal and hazard state. Update polls two flags.
 * signalStatus starts a SignalLightsMethod blink cycle, chosen by the RCC steer input.
 * slowSpeedIndicatorStatus starts the self-restarting SlowSpeedIndication hazard loop. Both use
 * the same two signalLights, and a turn-signal cycle is not started while the hazard guard is set.
 * Other buttons pause, show level info, toggle steering-wheel control, step the camera yaw, or
 * switch to a high overhead view.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using System.Collections.Generic;


public class UIGamePlayScreen : UIElement
{
    [SerializeField] private Button pauseBtn;
    [SerializeField] private Button cameraBtn;
    [SerializeField] private Button levelInfoBtn;
    [SerializeField] private Button changeControlBtn;

    [SerializeField] private Button slowIndicatorBtn;
    [SerializeField] private Button identifyCurrentLocationBtn;
    [Header("Main Camera Obj")]
    private Camera mainCameraObj;

    [Header("Camera Object to Rotate")]
    [HideInInspector]
    public GameObject cameraFollowObj;
    [Header("Level Description Game Object")]
    public GameObject levelDescriptionObj;
    [Header("Level Info Sprites")]
    public Sprite[] levelInfoSprites;

    /// <summary>
    /// init sets this to true on every enable, and OnEnable clears it right after using it, so it
    /// only gates that one sprite assignment.
    /// </summary>
    private bool isFirstTime;
    private bool signalStatus = false;
    /// <summary>
    /// True while a SignalLightsMethod cycle is blinking, so a press during that time does not arm
    /// a second cycle.
    /// </summary>
    private bool pressOneTime;
    /// <summary>
    /// Mirrors whether the signal button is held, and is the value a finished cycle copies into
    /// signalStatus.
    /// </summary>
    private bool signalPressed;
    private bool slowSpeedIndicatorStatus = false;
    /// <summary>
    /// This one-shot guard is set when Update starts the hazard loop and cleared when the loop is
    /// switched off, so Update does not start a second loop while one is running.
    /// </summary>
    private bool slowSpeedIndicatorOneTime = false;
    /// <summary>
    /// Each restart of the hazard loop overwrites this handle, so it always refers to the latest
    /// pending run, which OnSpeedIndication stops.
    /// </summary>
    private Coroutine slowSpeedIndicationCoroutine;
    private bool playerCurrentLocationStatus;
    private Quaternion currentRotation;
    /// <summary>
    /// The next yaw in degrees for OnCameraChangeBtn. It starts at 45 and grows by 45 on each
    /// press.
    /// </summary>
    private float cameraAngle;
    public static int levelSixCameraCounter;
    [HideInInspector]
    public GameObject[] signalLights;
    public GameObject progressBarBG;
    public GameObject progressBar;

    [Header("Change Controls Sprites")]
    public Sprite[] controlsSprites;

    [Header("Indicator Sprites")]
    public Sprite[] indicatorSprites;
    public static bool indicatorStatus = false;

    /// <summary>
    /// Cleared while the overhead location view is on, which turns OnCameraChangeBtn into a no-op.
    /// </summary>
    private bool cameraRotationEnable = false;

    void Awake()
    {

        // All of this, button wiring included, runs only if the screen wakes during LEVEL_PLAY; in
        // any other status the buttons stay unwired.
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            signalLights = new GameObject[2];
            // These name lookups are replaced in OnEnable by the Player's own signal lights.
            signalLights[0] = GameObject.Find("RightSignalLight");
            signalLights[1] = GameObject.Find("LeftSignalLight");
            // Registers this object with GameManager as both the gameplay screen and the vehicle
            // controls.
            GameManager.Instance.gamePlayScreenObject = gameObject;
            GameManager.Instance.vehicleControls = gameObject;
            playerCurrentLocationStatus = false;
            cameraRotationEnable = true;
            ApplyButtonListeners();
        }

        
    }
    void Start()
    {
        signalStatus = false;
        cameraAngle = 45;
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            changeControlBtn.GetComponent<Image>().sprite = controlsSprites[0];
            // Start runs after OnEnable, so init has already resolved cameraFollowObj by this
            // point.
            currentRotation = cameraFollowObj.transform.localRotation;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // StartCoroutine runs SignalLightsMethod up to its first yield at once, and that clears
        // signalStatus, so one arming starts only one cycle.
        if (signalStatus && !slowSpeedIndicatorOneTime)
        {
            StartCoroutine(SignalLightsMethod());
        }
        if (!slowSpeedIndicatorOneTime && slowSpeedIndicatorStatus)
        {
            slowSpeedIndicatorOneTime = true;
            slowSpeedIndicationCoroutine = StartCoroutine(SlowSpeedIndication());
        }
    }

    void OnEnable()
    {

        // Resets the per-level HUD state each time the screen is shown in LEVEL_PLAY. init runs
        // first so the camera and player references exist before any button can be used.
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            init();
            cameraRotationEnable = true;
            playerCurrentLocationStatus = false;
            SoundManager.Instance.Play(SoundName.GamePlay);
            slowSpeedIndicatorStatus = false;
            slowSpeedIndicatorOneTime = false;
            signalLights = new GameObject[2];
          
            // Every enable starts in button-steering mode. GameObject.Find returns only active
            // objects, so the SteeringWheel is hidden only if it is currently shown.
            GameManager.Instance.enableSteeringVehicle = false;
            if (GameObject.Find("SteeringWheel") != null)
            {
                GameObject.Find("SteeringWheel").SetActive(false);
            }
            
            // In SignalLightsMethod, index 0 is lit for positive steer input and index 1 for
            // negative.
            signalLights[0] = Player.Instance.playerSignalLights[0];
            signalLights[1] = Player.Instance.playerSignalLights[1];
            signalLights[0].gameObject.SetActive(false);
            signalLights[1].gameObject.SetActive(false);
            slowIndicatorBtn.GetComponent<Image>().sprite = indicatorSprites[0];
            // init has just set isFirstTime, so this runs on every enable; level N uses
            // levelInfoSprites[N-1], for example level 1 uses index 0.
            if (isFirstTime)
            {
                isFirstTime = false;
                levelDescriptionObj.GetComponent<Image>().sprite = levelInfoSprites[GameManager.Instance.currentGameLevel - 1];
                
            }
        }
    }

    void OnDisable()
    {

    }

    void ApplyButtonListeners()
    {
        pauseBtn.onClick.AddListener(OnPauseBtn);
        cameraBtn.onClick.AddListener(OnCameraChangeBtn);
        levelInfoBtn.onClick.AddListener(OnGameInfoBtn);
        changeControlBtn.onClick.AddListener(OnChangeVehicleControls);

        slowIndicatorBtn.onClick.AddListener(OnSpeedIndication);
        identifyCurrentLocationBtn.onClick.AddListener(OnCurrentLocation);

    }

    void RemoveButtonListeners()
    {

    }

    public void OnCameraChangeBtn()
    {
        if (cameraRotationEnable)
        {
            ButtonClickSound();
            // The exact compare works because cameraAngle only changes in whole steps of 45.
            if (cameraAngle == 360)
            {
                cameraAngle = 0;
            }

            // The angle is applied before it is advanced. Starting from 45, presses give 45, 90,
            // and so on up to 315; the next press finds 360, resets to 0 and applies 0, and the
            // one after that gives 45 again.
            cameraFollowObj.transform.localRotation = Quaternion.Euler(0, cameraAngle, 0);
            cameraAngle += 45;
            
            
        }
       
    }

    public void OnPauseBtn()
    {
        ButtonClickSound();
        GameManager.Instance.HideRCCCanvas();
        UIManager.Instance.HideUIElement(UIElementName.gamePlayScreen);
        UIManager.Instance.ShowUIElement(UIElementName.gamePauseDialog);
        // With a time scale of 0, physics and the WaitForSeconds blink coroutines freeze until the
        // pause dialog sets it back to 1.
        Time.timeScale = 0;

    }

    public void OnGameInfoBtn()
    {
        ButtonClickSound();
        GameManager.Instance.HideRCCCanvas();
        UIManager.Instance.HideUIElement(UIElementName.gamePlayScreen);
        UIManager.Instance.ShowUIElement(UIElementName.levelInfoDialog);
        // UILevelInfoDialog's OnEnable also sets the time scale to 0 and pauses Timer, and its
        // hide button shows this screen again.
        levelDescriptionObj.GetComponent<Image>().sprite = levelInfoSprites[GameManager.Instance.currentGameLevel - 1];
        Time.timeScale = 0;
    }

    public void OnChangeVehicleControls()
    {
        ButtonClickSound();
        // Toggles between button steering and steering-wheel steering, keeping
        // GameManager.enableSteeringVehicle, the button sprite (controlsSprites[1] for the wheel,
        // [0] otherwise) and the RCC controller's steeringWheelControl in step.
        if (!GameManager.Instance.enableSteeringVehicle)
        {

            // In level 1 only, switching to the wheel also moves the tutorial labels on and sets
            // the static indicatorStatus flag.
            if (GameManager.Instance.currentGameLevel == 1)
            {
                indicatorStatus = true;
                Tutorial.Instance.HideLabel(LabelName.ChangeControlsLabel);
                Tutorial.Instance.ShowLabel(LabelName.SteeringLabel);
                Tutorial.Instance.ShowLabelOnce(LabelName.AcceleratorLabel);
            }

            GameManager.Instance.enableSteeringVehicle = true;
            changeControlBtn.GetComponent<Image>().sprite = controlsSprites[1];
            GameManager.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }

        else
        {
            changeControlBtn.GetComponent<Image>().sprite = controlsSprites[0];
            GameManager.Instance.enableSteeringVehicle = false;
            GameManager.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
        }

    }

    /// <summary>
    /// Resolves the named player object and its first child, then aims the main camera's
    /// CameraFollow at that child with the given distance and height. mainCameraObj must already be
    /// set, as init does before calling this.
    /// </summary>
    public void CameraAssingingAndPositioning(string currentPlayerString, float localDistance , float localHeight)
    {
        GameManager.Instance.playerGameObject = GameObject.Find(currentPlayerString);
        cameraFollowObj = GameObject.Find(currentPlayerString).transform.GetChild(0).gameObject;
        mainCameraObj.GetComponent<CameraFollow>().playerCar = cameraFollowObj.transform;
        mainCameraObj.GetComponent<CameraFollow>().distance = localDistance;
        mainCameraObj.GetComponent<CameraFollow>().height = localHeight;
    }

    void ButtonClickSound()
    {
        SoundManager.Instance.Play(SoundName.Button);
    }

   void init()
    {
        isFirstTime = true;
        mainCameraObj = GameObject.Find("MainCamera").GetComponent<Camera>();
        // The distance of 14.08 and height of 6 are the same chase view that OnCurrentLocation
        // restores.
        CameraAssingingAndPositioning("BusPlayer", 14.08f, 6f);
        mainCameraObj.GetComponent<CameraFollow>().playerCar = cameraFollowObj.transform;
    }



    /// <summary>
    /// A press while a blink cycle is running (pressOneTime) starts none, so cycles never overlap;
    /// the running cycle re-arms while the button is held.
    /// </summary>
    public void OnPointerDownSignal()
    {

        signalPressed = true;
        if (!pressOneTime)
        {
            signalStatus = true;
        }
    }


    public void OnPointerUpSignal()
    {
        signalPressed = false;
        signalStatus = false;
        StartCoroutine(SignalLightsMethod());
    }


    /// <summary>
    /// One blink cycle: with steer input above 0.1, light 0 is on for 0.5 s and off for 0.5 s;
    /// below -0.1, light 1 does the same. Input between -0.1 and 0.1 gives no blink. For example, a
    /// steerInput of 0.4 gives a one-second cycle on index 0.
    /// </summary>
    IEnumerator SignalLightsMethod()
    {

        // Clearing signalStatus before the first yield keeps Update from starting more cycles in
        // the frames while this one waits.
        if (signalStatus)
        {
            signalStatus = false;
            pressOneTime = true;
            if (GameManager.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().steerInput > +0.1f)
            {
                signalLights[0].gameObject.SetActive(true);

                yield return new WaitForSeconds(0.5f);
                signalLights[0].gameObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);
            }
            if (GameManager.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().steerInput < -0.1f)
            {
                signalLights[1].gameObject.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                signalLights[1].gameObject.SetActive(false);
                yield return new WaitForSeconds(0.5f);
            }
            // Re-arming signalStatus while the button is held makes Update start the next cycle
            // while the hazard loop is idle.
            signalStatus = signalPressed;
            pressOneTime = false;
        }

        // With nothing armed and a steer input of exactly zero, both lights are forced off.
        // OnPointerUpSignal relies on this after it clears signalStatus.
        if (!signalStatus && GameManager.Instance.playerGameObject.GetComponent<RCCCarControllerV2>().steerInput == 0)
        {
            signalLights[0].gameObject.SetActive(false);
            signalLights[1].gameObject.SetActive(false);

            StopCoroutine(SignalLightsMethod());
        }
    }


    /// <summary>
    /// The hazard loop. While slowSpeedIndicatorStatus is on, both lights are lit for 1 s and dark
    /// for 1 s, so one flash takes 2 s of scaled time. When run with the status off, it restores
    /// the button sprite, clears the one-shot guard and turns both lights off.
    /// </summary>
    IEnumerator SlowSpeedIndication()
    {
        if (slowSpeedIndicatorStatus)
        {
            if (GameManager.Instance.currentGameLevel == 1)
            {
                Tutorial.Instance.HideLabel(LabelName.IndicatorLabel);
             
            }
            // Drops any armed turn-signal cycle so it cannot fight the hazard flash over the same
            // lights.
            signalStatus = false;
            slowIndicatorBtn.GetComponent<Image>().sprite = indicatorSprites[1];
            signalLights[0].gameObject.SetActive(true);
            signalLights[1].gameObject.SetActive(true);

            yield return new WaitForSeconds(1);

            signalLights[0].gameObject.SetActive(false);
            signalLights[1].gameObject.SetActive(false);

            yield return new WaitForSeconds(1);
            // Update's one-shot guard stays set, so this restart is the only next run.
            slowSpeedIndicationCoroutine = StartCoroutine(SlowSpeedIndication());
        }
        else
        {
            slowIndicatorBtn.GetComponent<Image>().sprite = indicatorSprites[0];
            slowSpeedIndicatorOneTime = false;
            signalLights[0].gameObject.SetActive(false);
            signalLights[1].gameObject.SetActive(false);
            StopCoroutine(SlowSpeedIndication());
        }
    }


    /// <summary>
    /// Turning the hazard on only sets the flag, and Update starts the loop on the next frame;
    /// turning it off stops the pending run through the stored handle.
    /// </summary>
    public void OnSpeedIndication()
    {
        if (!slowSpeedIndicatorStatus)
        {
            slowSpeedIndicatorStatus = true;
        }
        else
        {
            slowSpeedIndicatorStatus = false;
            slowSpeedIndicatorOneTime = false;
            StopCoroutine(slowSpeedIndicationCoroutine);
            // A run with the status off turns the sprite and lights off at once.
            StartCoroutine(SlowSpeedIndication());
        }
        
    }

    public void OnCurrentLocation()
    {
        Debug.Log("Yes");
        // Toggles between the chase view (height 6, distance 14.08, far clip 200) and an overhead
        // view (height 90, distance 160, far clip 500). Camera rotation is blocked while the
        // overhead view is on.
        if (playerCurrentLocationStatus)
        {
            cameraRotationEnable = true;
            playerCurrentLocationStatus = false;
            GameManager.Instance.mainCameraObject.GetComponent<CameraFollow>().height = 6;
            GameManager.Instance.mainCameraObject.GetComponent<CameraFollow>().distance = 14.08f;
            GameManager.Instance.mainCameraObject.GetComponent<Camera>().farClipPlane = 200f;
        }
        else
        {
            cameraRotationEnable = false;
            playerCurrentLocationStatus = true;
            GameManager.Instance.mainCameraObject.GetComponent<CameraFollow>().height = 90;
            GameManager.Instance.mainCameraObject.GetComponent<CameraFollow>().distance = 160;
            GameManager.Instance.mainCameraObject.GetComponent<Camera>().farClipPlane = 500f;
        }
        print("print the location sattus    " + playerCurrentLocationStatus);
    }
}
