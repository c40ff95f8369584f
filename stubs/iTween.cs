// Stand-in for the iTween animation plug-in: a small working replacement that moves or scales an
// object along straight lines at a speed or over a time, linear only, once, looped or ping-pong.
// Only the calls the game makes; not the plug-in's code.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    Vector3[] points;
    bool scale;
    bool local;
    LoopType loopType;
    float duration;
    float elapsed;
    bool backwards;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveAdd(GameObject target, Hashtable args)
    {
        bool local = args["islocal"] is bool isLocal && isLocal;
        Vector3 from = local ? target.transform.localPosition : target.transform.position;
        Launch(target, args, false, local, from, from + Amount(args));
    }

    public static void ScaleAdd(GameObject target, Hashtable args)
    {
        Vector3 from = target.transform.localScale;
        Launch(target, args, true, true, from, from + Amount(args));
    }

    /// <summary>Along the path, from where the object stands.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false, false, new[] { target.transform.position }.Concat((Vector3[])args["path"]).ToArray());
    }

    static Vector3 Amount(Hashtable args)
    {
        return new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
    }

    static float Get(Hashtable args, string key)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
    }

    /// <summary>
    /// Any easetype, delay or oncomplete entry is ignored, so motion here is always linear, whereas
    /// the plug-in eases by default (easeOutExpo) and honours those keys.
    /// </summary>
    static void Launch(GameObject target, Hashtable args, bool scale, bool local, params Vector3[] points)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.points = points;
        tween.scale = scale;
        tween.local = local;
        tween.loopType = args.ContainsKey("looptype") ? (LoopType)Enum.Parse(typeof(LoopType), args["looptype"].ToString()) : LoopType.none;
        float length = 0;
        for (int i = 1; i < points.Length; i++)
        {
            length += (points[i] - points[i - 1]).magnitude;
        }
        tween.duration = Math.Max(args.ContainsKey("speed") ? length / Get(args, "speed") : args.ContainsKey("time") ? Get(args, "time") : 1, 0.001f);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= duration)
        {
            if (loopType == LoopType.none)
            {
                Apply(1);
                // The finished tween only disables itself and stays on the object, whereas the
                // plug-in removes its component when done.
                enabled = false;
                return;
            }
            elapsed -= duration;
            backwards = loopType == LoopType.pingPong && !backwards;
        }
        Apply(backwards ? 1 - elapsed / duration : elapsed / duration);
    }

    void Apply(float fraction)
    {
        float left = fraction * Enumerable.Range(1, points.Length - 1).Sum(i => (points[i] - points[i - 1]).magnitude);
        Vector3 at = points[points.Length - 1];
        for (int i = 1; i < points.Length; i++)
        {
            float segment = (points[i] - points[i - 1]).magnitude;
            if (left <= segment)
            {
                at = Vector3.MoveTowards(points[i - 1], points[i], left);
                break;
            }
            left -= segment;
        }
        if (scale)
        {
            transform.localScale = at;
        }
        else if (local)
        {
            transform.localPosition = at;
        }
        else
        {
            transform.position = at;
        }
    }
}
