/*
 * Starts an endless back-and-forth local movement of the object along one axis via iTween MoveAdd,
 * with linear easing and ping-pong looping.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;
    public float valueX;
    public float valueY;
    public float valueZ;

    /// <summary>
    /// Passed as iTween's speed, so travel time follows the offset's distance.
    /// </summary>
    public int speed = 5;


    void Start()
    {
        // y wins over x, and x over z; with no flag set, nothing moves.
        if (y)
            iTween.MoveAdd(gameObject,
                iTween.Hash("y", valueY, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true,
                    "looptype", iTween.LoopType.pingPong));
        else if (x)
            iTween.MoveAdd(gameObject,
                iTween.Hash("x", valueX, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true, "looptype",
                    iTween.LoopType.pingPong));
        else if (z)
            iTween.MoveAdd(gameObject,
                iTween.Hash("z", valueZ, "easetype", iTween.EaseType.linear, "speed", speed, "islocal", true, "looptype",
                    iTween.LoopType.pingPong));
        

    }

    void Update()
    {
    }
}
