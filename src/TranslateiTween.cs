/*
 * Moves this object along the path points with iTween.MoveTo, started once in Start with the
 * inspector's speed, time, loop type and ease type.
 */
using UnityEngine;

public class TranslateiTween : MonoBehaviour {

    public Vector3[] path;

    /// <summary>
    /// Both enums reach iTween as their member names through ToString, so a member renamed here no
    /// longer names the same iTween setting.
    /// </summary>
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeInQuart,
        easeOutQuart,
        easeInOutQuart,
        easeInQuint,
        easeOutQuint,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeInCirc,
        easeOutCirc,
        easeInOutCirc,
        linear,
        spring,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        punch
    }

    public EaseType easeType = EaseType.linear;

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    public LoopType loopType;

    public float speed =1f;
    public float time = 2f;

    // Use this for initialization
    void Start ()
    {
        iTween.MoveTo(gameObject, iTween.Hash("path", path, "speed", speed, "time", time, "looptype", loopType.ToString(), "easetype", easeType.ToString() ));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
