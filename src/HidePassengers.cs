/*
 * Keeps the passenger count shown on a Text field. Awake sets a starting count per level, with 0
 * for unlisted levels. On levels 1, 4 and 6, each Passenger-tagged collider that enters the
 * trigger adds one and is hidden. On levels 3 and 5, each one that leaves subtracts one. Retagging
 * to Untagged means each passenger is counted at most once.
 */
using UnityEngine;
using UnityEngine.UI;

public class HidePassengers : MonoBehaviour
{

    int numberOfPassengerInBus ;
    public Text numberOfPassengerText;

    void Awake()
    {
        numberOfPassengerInBus = 0;
        // Level 2 has no trigger handling below, so its count of 10 stays fixed.
        if (Singleton<GameManager>.Instance.currentGameLevel == 1) {
            numberOfPassengerInBus = 2;
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 2) {
            numberOfPassengerInBus = 10;
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 3) {
            numberOfPassengerInBus = 10;
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 4) {
            numberOfPassengerInBus = 6;
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 5) {
            numberOfPassengerInBus = 11;
        }
        if (Singleton<GameManager>.Instance.currentGameLevel == 6) {
            numberOfPassengerInBus = 2;
        }
        numberOfPassengerText.text = numberOfPassengerInBus.ToString();
    }

    void Start ()
    {
	
	}
	
	
	void Update ()
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (Singleton<GameManager>.Instance.currentGameLevel == 1 || Singleton<GameManager>.Instance.currentGameLevel == 4 || Singleton<GameManager>.Instance.currentGameLevel == 6) {
            if (other.gameObject.CompareTag("Passenger")) {
                numberOfPassengerInBus++;
                numberOfPassengerText.text = numberOfPassengerInBus.ToString();
                // The tag is removed before the object is hidden, so the same passenger cannot be
                // counted again if it is reactivated.
                other.gameObject.tag = "Untagged";
                other.gameObject.SetActive(false);
            }
        }
    }

   void OnTriggerExit(Collider other)
    {
        if (Singleton<GameManager>.Instance.currentGameLevel == 3 || Singleton<GameManager>.Instance.currentGameLevel == 5) {
            if (other.gameObject.CompareTag("Passenger")) {
                // On these levels passengers are counted on the way out but stay active. For
                // example, level 3 starts at 10 and reads 0 once ten passengers have left.
                numberOfPassengerInBus--;
                numberOfPassengerText.text = numberOfPassengerInBus.ToString();
                other.gameObject.tag = "Untagged";
            }
        }
    }

}
