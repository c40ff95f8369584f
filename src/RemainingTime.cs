/*
 * Counts down a static level time and shows it as minutes and seconds on this object's Text.
 * Because the time and the pause flag are static, other scripts read and pause the same clock.
 * Each frame while not paused, Update starts Counter, which allows only one one-second tick at a
 * time. Level 1 hides the timer's parent and never counts. A rewarded-video flag on GameManager
 * triggers AddTime, which sets the clock to 60 s and resumes play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RemainingTime : MonoBehaviour {

    int min;
    int seconds;
    string timeString;
    public GameObject warningSound;
    public GameObject timerObject;
    static float time;
    bool isCounterRunning; 
    static bool isPaused;

    public static float TimeInSeconds {
        get { return time; }
        set { time = value; }
    }

    public static bool IsPaused {
        get { return isPaused; }
        set { isPaused = value; }
    }

    void Start() {
        // Default is 180 s; the switch gives 150 s to levels 4 and 5 and 300 s to level 6.
        TimeInSeconds = 180;
        timerObject = gameObject.transform.parent.gameObject;

        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            if (Singleton<GameManager>.Instance.currentGameLevel != 1) {
                switch (Singleton<GameManager>.Instance.currentGameLevel) {
                    case 1: TimeInSeconds = 180;
                        break;
                    case 2: TimeInSeconds = 180;
                        break;
                    case 3: TimeInSeconds = 180;
                        break;
                    case 4: TimeInSeconds = 150;
                        break;
                    case 5: TimeInSeconds = 150;
                        break;
                    case 6: TimeInSeconds = 300;
                        break;
                }
            } else {
                timerObject.transform.localScale = new Vector3(0, 0, 0);
            }
        }
    }

    void Update() {

            // Example: 125 s gives 2 min and 5 s, shown as "02 : 05". Values up to 59 skip the
            // division.
            if (TimeInSeconds > 59f) {
                min = Mathf.FloorToInt(TimeInSeconds / 60f);
                seconds = (int)TimeInSeconds % 60;
            } else {
                min = 0;
                seconds = (int)TimeInSeconds;
            }

            timeString = min.ToString("00") + " : " + seconds.ToString("00");
            gameObject.GetComponent<Text>().text = timeString;

            // Counter is started every frame, but it returns at once while a tick is still
            // pending.
            if (!isPaused) {
                if (TimeInSeconds > 0) {
                    if (Singleton<GameManager>.Instance.currentGameLevel != 1) {
                        StartCoroutine(Counter());
                    }
                }
            }
        
        if (Singleton<GameManager>.Instance.rewardedVideoStatus) {
            Singleton<GameManager>.Instance.rewardedVideoStatus = false;
            AddTime();
        }
    }

    // A deactivated object loses its pending tick, so the next Counter may start one.
    void OnDisable() {
        isCounterRunning = false;
    }

    IEnumerator Counter(){
        // The flag lets only one tick run, so time drops by one per WaitForSeconds(1). That wait
        // uses scaled time, so at time scale 0 the tick does not finish.
        if (!isCounterRunning) {
            isCounterRunning = true;
            yield return new WaitForSeconds(1);
            TimeInSeconds--;
            isCounterRunning = false;
        }
    }

    void AddTime() {
        print("Time Added Successfully");
        // The clock is set rather than added to: it becomes 60 s whatever it held before.
        TimeInSeconds = 60;
        Time.timeScale = 1;
        Singleton<GameManager>.Instance.timeOver = false;
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.ShowRCCCanvas();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }
}
