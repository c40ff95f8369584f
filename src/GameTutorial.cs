/*
 * Runs the level-one controls tutorial by showing label images one at a time. A button carrying
 * this script advances the sequence when its own label is the current one. labelCounter is static,
 * so every instance shares one position in the sequence. Start and OnLevelWasLoaded reset it to 0,
 * slow time to half speed and show the first label; normal speed returns once the counter reaches
 * 5.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameTutorial : MonoBehaviour {
    public GameObject[] buttonsControl;
    public Image[] buttonsLabel;

    /// <summary>
    /// Shared by all tutorial buttons and used as an index into buttonsLabel, so buttonsLabel must
    /// have more than labelCounter entries whenever ControlsTutorials runs.
    /// </summary>
    public static int labelCounter;


    // Use this for initialization
    private void Start () {
        labelCounter = 0;
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY && 
            Singleton<GameManager>.Instance.currentGameLevel == 1) {
            Time.timeScale = 0.5f;
            buttonsLabel[labelCounter].gameObject.SetActive(true);
        }
    }

    private void OnLevelWasLoaded() {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
                foreach (Image image in buttonsLabel) {
                    image.gameObject.SetActive(false);
                }
                labelCounter = 0;
                Time.timeScale = 0.5f;
                buttonsLabel[labelCounter].gameObject.SetActive(true);
            }

           // On later levels every label is hidden and the counter is left unchanged.
           if(Singleton<GameManager>.Instance.currentGameLevel > 1){
                foreach (Image image in buttonsLabel) {
                    image.gameObject.SetActive(false);
                }
            }
        
        }
    }

   
    private void OnEnable() {
    

    }

    // Update is called once per frame
    private void Update () {
	
	}

    /// <summary>
    /// Does nothing unless the game is in level one play. The coroutine runs on this button's own
    /// object, so its gameObject.name decides the match below.
    /// </summary>
    public void TutorialMethod() {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY && 
            Singleton<GameManager>.Instance.currentGameLevel == 1) {
            StartCoroutine(ControlsTutorials());
        }
    }

    private IEnumerator ControlsTutorials() {
        // Except for the pause and level-info labels, normal speed is restored first, so the
        // 2-second wait lasts 2 real seconds instead of being stretched by half speed.
        if (buttonsLabel[labelCounter].gameObject.name != "PauseBtnLabel" && buttonsLabel[labelCounter].gameObject.name != "LevelInfoBtnLabel") {
            Time.timeScale = 1;
            yield return new WaitForSeconds(2);
        }

        print("print the Values = " + labelCounter);
        // Only the button whose name plus "Label" equals the current label's name advances; for
        // example, a button named X matches a label named XLabel.
        if (buttonsLabel[labelCounter].gameObject.name == gameObject.name + "Label") {
            
            ChangeButtonStateMethod(buttonsLabel[labelCounter], false);
            // The pause, camera and level-info buttons hide their label without moving the
            // sequence forward.
            if (gameObject.name != "PauseBtn" && gameObject.name != "CameraBtn" && gameObject.name != "LevelInfoBtn") {
                labelCounter++;
            }
            // With the counter at 4, the increment makes 5. No label is shown at index 5; only the
            // time scale reset below runs.
            if (labelCounter < 5 && gameObject.name != "PauseBtn" && gameObject.name != "CameraBtn" && gameObject.name != "LevelInfoBtn") {
                ChangeButtonStateMethod(buttonsLabel[labelCounter], true);

            }
            
            if (labelCounter == 5) {
                Time.timeScale = 1;
            }

            print("Successfull ------------- " + labelCounter);
        }
    }

    private void ChangeButtonStateMethod(Image localImage , bool buttonState) {
        localImage.gameObject.SetActive(buttonState);
    }
   

}
