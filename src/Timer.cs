/*
 * Shows a clock-style label made of a per-level hour prefix and the minutes and seconds of the
 * static TimeInSeconds, which counts upward by one each second of scaled time. Start picks the
 * starting seconds and endTime for the current level and hides the timer's parent on level 1.
 * Update redraws the label every frame, keeps one Counter coroutine ticking unless IsPaused is set
 * or the level is 1, and when GameManager reports a finished rewarded video it clears that flag
 * and calls AddTime to resume play at 60 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    /// <summary>
    /// Static like TimeInSeconds and IsPaused, so these values are shared by every Timer and
    /// survive scene loads until Start sets them again.
    /// </summary>
    public static float endTime = 0;

    private int min;
    private int seconds;
    private string timeString;

    public GameObject warningSound;
    public GameObject timerObject;

    private static float time;
    public static float TimeInSeconds {
        set {
            time = value;
        }
        get {
            return time;
        }
    }

    private bool isCounterRunning;

    private static bool isPaused;
    public static bool IsPaused {
        set {
            isPaused = value;
        }
        get {
            return isPaused;
        }
    }

    private string hourValue;

    void Start () {
        // Defaults kept when the status is not level play or the level is outside 1 to 6; then
        // hourValue stays null and the label shows only minutes and seconds.
        TimeInSeconds = 900;
        endTime = 1200;

        timerObject = transform.parent.gameObject;

        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            if (Singleton<GameManager>.Instance.currentGameLevel != 1)
            {
                switch (Singleton<GameManager>.Instance.currentGameLevel)
                {
                    case 1:
                    TimeInSeconds = 900;
                    endTime = 1200;
                    break;

                    case 2:
                    TimeInSeconds = 600;
                    endTime = 900;
                    break;

                    case 3:
                    TimeInSeconds = 1500;
                    endTime = 1800;
                    break;

                    case 4:
                    TimeInSeconds = 3000;
                    endTime = 3300;
                    break;

                    case 5:
                    TimeInSeconds = 600;
                    endTime = 900;
                    break;

                    case 6:
                    TimeInSeconds = 2100;
                    endTime = 2400;
                    break;
                }
            }

            else
            {
                // Scaling the parent to zero hides the whole timer on level 1 without deactivating
                // it.
                timerObject.transform.localScale = new Vector3(0, 0, 0);
            }

            if (Singleton<GameManager>.Instance.currentGameLevel == 1)
            {
                hourValue = "07 : ";
            }
            if (Singleton<GameManager>.Instance.currentGameLevel == 2)
            {
                hourValue = "07 : ";
            }
            if (Singleton<GameManager>.Instance.currentGameLevel == 3)
            {
                hourValue = "08 : ";
            }
            if (Singleton<GameManager>.Instance.currentGameLevel == 4)
            {
                hourValue = "11 : ";
            }
            if (Singleton<GameManager>.Instance.currentGameLevel == 5)
            {
                hourValue = "12 : ";
            }
            if (Singleton<GameManager>.Instance.currentGameLevel == 6)
            {
                hourValue = "12 : ";
            }
        }
    }

    void Update() {

        if (TimeInSeconds > 59) {
            // Example: 900 gives 15 and 0, so on level 2 the label reads 07 : 15 : 00; the cast
            // truncates, so 61.7 shows 01 : 01.
            min = Mathf.FloorToInt(TimeInSeconds / 60);
            seconds = (int)(TimeInSeconds % 60);

        }
        else {
            min = 0;
            seconds = (int)TimeInSeconds;
        }

        timeString = min.ToString("00") + " : " + seconds.ToString("00");
        GetComponent<Text>().text = hourValue + timeString;



        // Called every frame, but Counter returns at once while a tick is pending, so one
        // increment lands per second; WaitForSeconds uses scaled time, so a time scale of zero
        // halts it.
        if (!isPaused && TimeInSeconds > 0 && Singleton<GameManager>.Instance.currentGameLevel != 1) {
            StartCoroutine(Counter());
        }

        if (Singleton<GameManager>.Instance.rewardedVideoStatus)
        {
            // Cleared before AddTime so one finished video grants time only once.
            Singleton<GameManager>.Instance.rewardedVideoStatus = false;
            AddTime();
        }
    }

    // A deactivated object loses its pending tick, so the next Counter may start one.
    void OnDisable() {
        isCounterRunning = false;
    }

    IEnumerator Counter() {
        if (!isCounterRunning) {
            isCounterRunning = true;
            yield return new WaitForSeconds(1);
            TimeInSeconds++;
            isCounterRunning = false;
        }
    }



    private void AddTime() {
        print("Time Added Successfully");
        // Sets rather than adds, so any current value becomes 60, shown as 01 : 00.
        TimeInSeconds = 60;
        Time.timeScale = 1f;
        Singleton<GameManager>.Instance.timeOver = false;
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.ShowRCCCanvas();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }
}
