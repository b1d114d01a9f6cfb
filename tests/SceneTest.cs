using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Engine state is static, as in Unity: each test starts from a clean engine with the scene that the
// start (example/) builds, and drives it frame by frame at 1/60 s.
public abstract class SceneTest
{
    protected SceneTest(string level = "Dino_Jungle_patch3")
    {
        Host.Reset();
        if (level != null) Scenes.Load(level);
    }

    protected static GameObject Find(string name) { return Host.objects.Find(o => o.name == name); }
    protected static T Get<T>(string name) where T : class { return Find(name).GetComponent<T>(); }
    protected static bool Playing(string name) { return Get<AudioSource>(name).isPlaying; }
    protected static int Anim(string name) { return Get<Animator>("girl").GetInteger(name); }
    protected static string Indicator() { return Get<walk>("banda").mat.mainTexture.name; }
    protected static Vector3 At(string name) { return Find(name).transform.position; }
    protected static void Place(string name, float x, float z) { Find(name).transform.position = new Vector3(x, 0, z); }
    protected static void Look(float yaw, float pitch) { Find("Head").transform.localEulerAngles = new Vector3(pitch, yaw, 0); }

    // At least one frame.
    protected static void Run(float seconds)
    {
        for (int n = Math.Max(1, (int)Math.Round(seconds * 60)); n > 0; n--) Host.Step(1f / 60);
    }

    protected static void Escape()
    {
        Host.Press(KeyCode.Escape);
        Run(0);
        Host.Release(KeyCode.Escape);
        Run(0);
    }

    protected static void Tap(float x, float y)
    {
        Host.Tap(x, y);
        Run(0);
    }
}
