// The host's part shared by its scenes: frames at 60 a second and objects found by name, with the
// menu scene before the game built in code (scenes are not written).
using System;
using UnityEngine;

public class Scene
{
    public const float FrameTime = 1 / 60f;
    public Action frameDone;

    public void Frame()
    {
        Host.Frame(FrameTime);
        frameDone?.Invoke();
    }

    public void Wait(float seconds)
    {
        for (int i = (int)MathF.Round(seconds / FrameTime); i > 0; i--) Frame();
    }

    public static GameObject Named(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);
    }

    protected static GameObject Make(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }
}

/// <summary>
/// The menu where the difficulty is chosen: a camera turning slowly, a sun swinging, and the saved
/// choices wiped as it loads. Storing the choice, the menu's own script, is the host's play step.
/// </summary>
public class MenuScene : Scene
{
    public MenuScene()
    {
        Host.NewScene();
        Make("MenuCamera", null, 0, 2, -8).AddComponent<TurntableCam>().rotatingSpeed = new Vector3(0, 0.1f, 0);
        var sun = Make("Sun", null);
        sun.transform.eulerAngles = new Vector3(50, -30, 0);
        sun.AddComponent<Light>();
        sun.AddComponent<SandboxDayNight>().timeSpeed = 5;
        Make("MenuPrefs", null).AddComponent<DeletePrefabs>();
    }
}
