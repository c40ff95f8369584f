/*
 * Plays a timed loading animation and then loads the gameplay scene. Each enable resets the bar
 * sprite, sets Time.timeScale to 1 and starts two coroutines. LoadingBar steps through
 * loadingSprites once per second. WaitForLoadingScreen waits six seconds, hides the banner ad,
 * loads the scene by build index and sets the status to LEVEL_PLAY.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILoadingScreen : UIElement
{
    [Header("Loading Bar")]
    public GameObject loadingBarObject;
    public Sprite[] loadingSprites;
    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {
        Time.timeScale = 1;
    }

    void OnEnable()
    {

        loadingBarObject.GetComponent<Image>().sprite = loadingSprites[0];
        // WaitForSeconds counts scaled time, so a timeScale of 0 left over from a pause would
        // stall both coroutines.
        Time.timeScale = 1;
        StartCoroutine(WaitForLoadingScreen());
        StartCoroutine(LoadingBar(1));
    }


    void Update()
    {

    }



    IEnumerator WaitForLoadingScreen()
    {
        yield return new WaitForSeconds(6f);
        ConsoliAds.Instance.HideBanner();
        ConsoliAds.Instance.HideBanner();

        ConsoliAds.Instance.HideBanner();
        // The enum value is cast to an int and used as the scene's build index.
        Application.LoadLevel((int)SCENARIO_SELECT.GAMEPLAY_SCENE);
       
        ConsoliAds.Instance.HideBanner();

        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        StopCoroutine(WaitForLoadingScreen());
        StopCoroutine(LoadingBar(1));
    }

    IEnumerator LoadingBar(int i)
    {
        int loadingValue = 0;
        // Each sprite stays up for one second, so N sprites take N seconds, measured against the
        // fixed six-second wait.
        while (loadingValue < loadingSprites.Length)
        {
            loadingBarObject.GetComponent<Image>().sprite = loadingSprites[loadingValue];
            yield return new WaitForSeconds(1f);
            
                loadingValue++;
            
        }

    }

}
