// Stand-in for the Unity engine's built-in components (UnityEngine): sound sources, cameras,
// physics bodies and colliders, animations and sprites. They hold the state the game sets and
// the host shows; nothing is drawn or heard. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Play(ulong delay)
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public virtual Bounds bounds
        {
            get { return new Bounds(); }
        }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<Rigidbody>() != null)
                    {
                        return t.GetComponent<Rigidbody>();
                    }
                }
                return null;
            }
        }
    }

    /// <summary>World bounds from the centre and size, scaled; rotation is left out.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                if (!enabled || !gameObject.activeInHierarchy)
                {
                    return new Bounds();
                }
                Vector3 scale = transform.lossyScale;
                return new Bounds(transform.TransformPoint(center), new Vector3(System.Math.Abs(size.x * scale.x), System.Math.Abs(size.y * scale.y), System.Math.Abs(size.z * scale.z)));
            }
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public string playing { get; private set; }

        public AnimationState this[string clip]
        {
            get
            {
                if (!states.ContainsKey(clip))
                {
                    states[clip] = new AnimationState();
                }
                return states[clip];
            }
        }

        public bool Play(string clip)
        {
            playing = clip;
            return true;
        }
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string parameter, bool value)
        {
            bools[parameter] = value;
        }
    }

    /// <summary>A blank placeholder: only its name tells which picture it stands for.</summary>
    public class Sprite : Object
    {
    }
}
