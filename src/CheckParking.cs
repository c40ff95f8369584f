/*
 * Drives two scripted truck sequences on coroutines. Five seconds after Start, the dump truck is
 * frozen and a child animator flag is set; ten seconds later its physics is restored. When the
 * object named like playerTruck enters this trigger, the player truck is swapped for an unload
 * truck playing a slowed clip, and the two children of tash are frozen and released on a fixed
 * timeline.
 */
using UnityEngine;
using System.Collections;

public class CheckParking : MonoBehaviour
{
    public GameObject unloadTruck;
    public GameObject loadTruck;
    public GameObject playerTruck;
    public GameObject tash;
    public GameObject dumbTruck;


    // Use this for initialization
    void Start ()
    {
        StartCoroutine(dumbTruckAnimation());
    }

    // Update is called once per frame
    void Update ()
    {
          
    }

    void OnTriggerEnter(Collider other)
    {
        // The match is by name, not by reference, so any collider whose object shares the player
        // truck's name starts the swap.
        if (other.gameObject.name == playerTruck.gameObject.name)
        {  
            playerTruck.SetActive(false);
            unloadTruck.SetActive(true);
            // A speed of 0.1 plays the clip at a tenth of its normal rate. It is set before
            // playAnimation calls Play.
            unloadTruck.GetComponent<Animation>()["Take 001"].speed = 0.1f;
            // The unload truck is hidden after 11 seconds, however long the clip runs.
            StartCoroutine(playAnimation(11));
            StartCoroutine(waiting());
        }
    }

    IEnumerator playAnimation(int seconds)
    {
        unloadTruck.GetComponent<Animation>().Play("Take 001");
        yield return new WaitForSeconds(seconds);
        unloadTruck.SetActive(false);
    }

    IEnumerator dumbTruckAnimation()
    {

        yield return new WaitForSeconds(5f);

        // Kinematic stops physics from moving the truck while its child animation plays.
        dumbTruck.GetComponent<Rigidbody>().isKinematic = true;

        dumbTruck.transform.GetChild(0).transform.GetChild(1).GetComponent<Animator>().SetBool("dumbTruckFlag", true);

        yield return new WaitForSeconds(10f);

        dumbTruck.GetComponent<Rigidbody>().isKinematic = false;

        dumbTruck.GetComponent<Animator>().enabled = false;
    }

    IEnumerator waiting()
    {
        yield return new WaitForSeconds(2f);
        // Timeline after entry: kinematic at 2 s, physics at 6 s, kinematic again at 8 s.
        tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = true;
       
        yield return new WaitForSeconds(4f);
        tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = false;
        tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = false;
        yield return new WaitForSeconds(2f);

		tash.transform.GetChild(0).gameObject.GetComponent<Rigidbody>().isKinematic = true;
		tash.transform.GetChild(1).gameObject.GetComponent<Rigidbody>().isKinematic = true;
        StopCoroutine(waiting());
    }
}
