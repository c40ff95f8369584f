// Stand-ins for three plug-ins the game uses: the RCC vehicle controller (it holds the steering
// input, the steering-wheel switch and the switch of its engine sounds, and does not drive), the
// bl minimap (it holds its target and items; nothing is drawn) and PlayerPrefsX (booleans kept
// in PlayerPrefs). Only the members the game uses; not the plug-ins' code.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float steerInput;
    public bool steeringWheelControl;
    public bool soundsOn = true;
}

public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        Destroy(gameObject);
    }
}

public static class PlayerPrefsX
{
    public static bool GetBool(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }

    public static void SetBool(string name, bool value)
    {
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
}
