/*
 * Offers a respawn when the player stays in this trigger. Entering starts a 5-second coroutine
 * that opens the watch-video dialog, and leaving before then cancels it. Setting the static
 * canRespwan flag makes the next Update stop the player and move it to playerRespwanPoint.
 */
using UnityEngine;
using System.Collections;

public class RespawnPlayer : MonoBehaviour {
    public GameObject playerRespwanPoint;
    public GameObject adsGameObject;
    public static bool canRespwan;
    private Coroutine watchVideoCoroutine;
    // Use this for initialization
    void Start () {
        canRespwan = false;
    }
	
	// Update is called once per frame
	void Update () {
        if(canRespwan){
            // Cleared first so each request moves the player once.
            canRespwan = false;
            Singleton<GameManager>.Instance.playerGameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            // Velocity is zeroed so the player does not carry its momentum to the respawn point,
            // whose local position is copied.
            Singleton<GameManager>.Instance.playerGameObject.transform.localPosition = playerRespwanPoint.transform.localPosition;
        }
    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            // Re-entering restarts the 5-second wait instead of running two waits side by side.
            if (watchVideoCoroutine != null) {
                StopCoroutine(watchVideoCoroutine);
            }
            watchVideoCoroutine = StartCoroutine(ShowWatchVideoDialog());
        }
    }

    void OnTriggerExit(Collider other) {
        if (other.gameObject.CompareTag("Player")) {
            if (watchVideoCoroutine != null) {
                StopCoroutine(watchVideoCoroutine);
                watchVideoCoroutine = null;
            }
        }
    }


    IEnumerator ShowWatchVideoDialog() {
        
        yield return new WaitForSeconds(5);
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.watchVideoToRespwanDialog);
        StopCoroutine(ShowWatchVideoDialog());
    }

}
