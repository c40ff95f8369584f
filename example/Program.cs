// The start: the engine host's part. It builds the scene at launch and at each load, runs frames
// of a fixed length and reads the commands of README.md from standard input, one a line; after
// each it prints the screens shown. Quit or the end of input ends it.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float FrameTime = 0.02f;

    public static void Main()
    {
        EngineHost.SceneBuilder = SceneBuilder.Build;
        EngineHost.LoadScene(0);
        bool running = EngineHost.RunFrame(FrameTime);
        PrintScreens();
        string line;
        while (running && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            try
            {
                running = Command(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("[error] " + e.GetType().Name + ": " + e.Message);
            }
            PrintScreens();
        }
    }

    static bool Command(string[] words)
    {
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                Button button = GameObject.Find(name)?.GetComponent<Button>();
                if (button == null)
                {
                    Console.WriteLine("no active button " + name);
                    return true;
                }
                button.onClick.Invoke();
                return EngineHost.RunFrame(FrameTime);
            case "press":
            case "release":
                if (GameObject.Find(name) == null || !SceneBuilder.pointer.ContainsKey(name))
                {
                    Console.WriteLine("no active button " + name);
                    return true;
                }
                (words[0] == "press" ? SceneBuilder.pointer[name].down : SceneBuilder.pointer[name].up)();
                return EngineHost.RunFrame(FrameTime);
            case "key":
                EngineHost.HoldKey(Enum.Parse<KeyCode>(name));
                return EngineHost.RunFrame(FrameTime);
            case "steer":
                SceneBuilder.Find("BusPlayer").GetComponent<RCCCarControllerV2>().steerInput = Number(name);
                return EngineHost.RunFrame(FrameTime);
            case "move":
                SceneBuilder.Find(name).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                return EngineHost.RunFrame(FrameTime);
            case "wait":
                for (int i = 0; i < Math.Round(Number(name) / FrameTime); i++)
                {
                    if (!EngineHost.RunFrame(FrameTime))
                    {
                        return false;
                    }
                }
                return true;
            case "look":
                Look(SceneBuilder.Find(name));
                return true;
        }
        Console.WriteLine("unknown command " + words[0]);
        return true;
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void PrintScreens()
    {
        Console.WriteLine("screens: " + string.Join(", ", UIManager.Instance.UIElementList.Where(e => e.gameObject.activeInHierarchy).Select(e => e.UIName)));
    }

    static void Look(GameObject go)
    {
        if (go == null)
        {
            Console.WriteLine("no object of that name");
            return;
        }
        Transform t = go.transform;
        Console.WriteLine(go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", rotation " + t.rotation.eulerAngles + ", scale " + t.localScale);
        foreach (Component c in go.GetComponents<Component>())
        {
            string shown = c switch
            {
                Text text => "text \"" + text.text + "\"",
                Image image => "sprite " + image.sprite?.name + ", alpha " + image.color.a.ToString("0.###", CultureInfo.InvariantCulture),
                AudioSource source => "playing " + source.isPlaying + ", loop " + source.loop + ", listener paused " + AudioListener.pause,
                Rigidbody body => "kinematic " + body.isKinematic + ", velocity " + body.velocity,
                Camera camera => "far clip " + camera.farClipPlane,
                CameraFollow follow => "following " + follow.playerCar?.name + ", distance " + follow.distance + ", height " + follow.height,
                Animation animation => "playing " + animation.playing + (animation.playing == null ? "" : ", speed " + animation[animation.playing].speed),
                Animator animator => "enabled " + animator.enabled + string.Concat(animator.bools.Select(b => ", " + b.Key + " " + b.Value)),
                RCCCarControllerV2 car => "steer " + car.steerInput + ", steering wheel " + car.steeringWheelControl + ", sounds " + car.soundsOn,
                bl_MiniMap map => "target " + map.m_Target?.name,
                ConsoliAds service => "hide ads " + service.hideAds + ", banner " + service.bannerShown,
                _ => null
            };
            if (shown != null)
            {
                Console.WriteLine("  " + c.GetType().Name + ": " + shown);
            }
        }
    }
}
