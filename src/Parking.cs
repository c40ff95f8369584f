/*
 * Detects when the player's vehicle sits inside a parking bay and sets the shared static isParked
 * flag. While a Player-tagged object other than AirPlanePlayer stays in this trigger,
 * OnTriggerStay shows the progress bar, finds the FL_Cube and BR_Cube bay markers and the
 * vehicle's front-left and rear-right wheel colliders, and enables Update. Update tests both
 * markers against the wheels and starts IsKeepingIntersectinC1 when both touch, which fills the
 * bar one percent per pass until it passes full. Leaving the trigger resets the bar, and on level
 * 6 the plane parks by waiting instead.
 */
using UnityEngine;
using System.Collections;

public class Parking : MonoBehaviour {

    GameObject parkingCollider1;
    GameObject parkingCollider2;
    GameObject carCollider1;
    GameObject carCollider2;

    bool isIntersectingFront;
    bool isIntersectingRear;
    /// <summary>
    /// Static, so it is shared by every bay and outlives the scene.
    /// </summary>
    public static bool playerOnTriggerStayStatus;
    bool isKeepingIntersectinC1;
    bool isKeepingIntersectinC2;
    bool isReadyUpdate;

    /// <summary>
    /// Static state survives scene loads, so Awake clears it for each new bay; IsCarParked reads
    /// it.
    /// </summary>
    public static bool isParked = false;

    bool enableProgressBar;
    public GameObject progressBarBG2;
    public GameObject progressBar2;

    float prograssBarCount;



    void Awake()
    {

        Debug.Log("Enter in Parking Script......");
        isParked = false;
    }

    void Start()
    {
        prograssBarCount = 0;
        enableProgressBar = true;

        MyStart();

        // Overwrites any inspector value with the game screen's bar; its first child is the fill
        // that gets scaled.
        progressBarBG2 = Singleton<GameManager>.Instance.gamePlayScreenObject.GetComponent<UIGamePlayScreen>().progressBarBG;
        progressBar2 = progressBarBG2.transform.GetChild(0).gameObject;

    }

    void Update()
    {
        // Stays idle until OnTriggerStay has found all four colliders, since the lookups below
        // read those fields.
        if (!isReadyUpdate)
        {
            return;
        }


        // A marker counts as touched when its box overlaps either wheel box.
        if (parkingCollider1.GetComponent<BoxCollider>().bounds.Intersects(carCollider1.GetComponent<BoxCollider>().bounds) || parkingCollider1.GetComponent<BoxCollider>().bounds.Intersects(carCollider2.GetComponent<BoxCollider>().bounds))
        {

            isIntersectingFront = true;

        }
        else
        {
            isIntersectingFront = false;

        }

        if (parkingCollider2.GetComponent<BoxCollider>().bounds.Intersects(carCollider1.GetComponent<BoxCollider>().bounds) || parkingCollider2.GetComponent<BoxCollider>().bounds.Intersects(carCollider2.GetComponent<BoxCollider>().bounds))
        {

            isIntersectingRear = true;

        }
        else
        {
            isIntersectingRear = false;
        }

        if (isIntersectingFront && isIntersectingRear && !isKeepingIntersectinC1)
        {

            StartCoroutine(IsKeepingIntersectinC1());
        }
    }

    IEnumerator IsKeepingIntersectinC1()
    {

        if (!isKeepingIntersectinC1)
        {
            yield return new WaitForSeconds(1f);

            // Re-checks after the wait, so a vehicle that only brushed both markers adds nothing.
            if (isIntersectingFront && isIntersectingRear)
            {
                yield return new WaitForSeconds(0.05f);
                // The scale is set from the count before it grows: at count 100 the bar shows 1.0
                // and the count becomes 101, and the next pass shows 1.01, which takes the else
                // branch and parks.
                progressBar2.transform.localScale = new Vector2(prograssBarCount / 100, 1);
                if (progressBar2.transform.localScale.x <= 1f)
                {
                    prograssBarCount++;
                }
                else
                {

                    isParked = true;
                    Debug.Log("Parked!!!!!! ");
                    prograssBarCount = 0;
                    progressBar2.transform.localScale = new Vector2(0, 1f);
                    progressBarBG2.SetActive(false);
                }
            }

        }

    }

    public static bool IsCarParked()
    {
        return isParked;
    }

    public void MyStart()
    {

    }
    void OnTriggerStay(Collider other)
    {
        // The plane is kept out of the wheel-based check and handled by its own branch below.
        if (other.gameObject.CompareTag("Player") && other.gameObject.name != "AirPlanePlayer")
        {
            if (enableProgressBar == true)
            {
                enableProgressBar = false;
                progressBarBG2.SetActive(true);
            }

            parkingCollider1 = GameObject.Find("FL_Cube");
            parkingCollider2 = GameObject.Find("BR_Cube");
            carCollider1 = other.gameObject.transform.FindChild("WheelFL_Collider").gameObject;
            carCollider2 = other.gameObject.transform.FindChild("WheelBR_Collider").gameObject;

            isReadyUpdate = true;

            playerOnTriggerStayStatus = true;
        }
        else if (other.gameObject.name == "AirPlanePlayer" && Singleton<GameManager>.Instance.currentGameLevel == 6)
        {

            StartCoroutine(PlaneParkingWait());
        }


    }

    /// <summary>
    /// Runs for any collider leaving, and zeroes the count and bar so the next entry starts from
    /// empty.
    /// </summary>
    void OnTriggerExit()
    {
        enableProgressBar = true;
        prograssBarCount = 0;
        progressBar2.transform.localScale = new Vector2(0f, 1f);
        progressBarBG2.SetActive(false);
    }

    /// <summary>
    /// OnTriggerStay runs each physics step, so every step the plane stays queues another
    /// two-second wait.
    /// </summary>
    IEnumerator PlaneParkingWait()
    {

        yield return new WaitForSeconds(2f);
        // Only while level 6 is still played: a wait that ends after the win parks nothing.
        isParked = Singleton<GameManager>.Instance.currentGameLevel == 6;
        playerOnTriggerStayStatus = true;

    }

    IEnumerator ProgressBarMethod()
    {
        yield return new WaitForSeconds(0.1f);

        if (progressBar2.transform.localScale.x <= 1f)
        {
            progressBar2.transform.localScale = new Vector3(0.1f, 1f, 1f);
        }
        else
        {
            isParked = true;
            yield return new WaitForSeconds(1f);
            progressBar2.transform.localScale = new Vector3(0f, 1f, 1f);
            progressBarBG2.SetActive(false);
            StopCoroutine(ProgressBarMethod());
        }

    }

}
