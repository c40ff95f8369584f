/*
 * Moves a passenger in a straight line toward the object named BusTargetobjectPosition once
 * walking is turned on through SetCanWalkStatus.
 */
using UnityEngine;

public class PassengerMovement : MonoBehaviour
{
    public float walkingSpeed;
    public bool canWalk;
    public float step;
    private GameObject targetObject;

    // Use this for initialization
    void Start()
    {
        canWalk = false;
        // Start overwrites any Inspector values for these fields. MoveTowards never overshoots, so
        // the passenger stops on the target while moving at 2 units per second.
        walkingSpeed = 2f;
        step = 1f;
        targetObject = GameObject.Find("BusTargetobjectPosition");
    }

    // Update is called once per frame
    void Update()
    {
        if (canWalk) {
            transform.position = Vector3.MoveTowards(transform.position, targetObject.transform.position, walkingSpeed * Time.deltaTime);
        }

    }

    public void SetCanWalkStatus(bool setBoolValue)
    {
        canWalk = setBoolValue;
    }
}
