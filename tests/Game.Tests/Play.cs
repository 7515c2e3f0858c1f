using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts a scene as examples/Play does and drives it through the stand-in's input.
public static class Play
{
    public static void Load(int scene)
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene(scene);
    }

    public static void Run(int frames, params KeyCode[] keys) => Program.Run(frames, keys);

    // One key press: held for one frame, then released for `wait` frames.
    public static void Press(KeyCode key, int wait = 15)
    {
        Run(1, key);
        Run(wait);
    }

    public static string Screen() => Program.Screen();

    // The text the screen shows for the object of that name, or null when it shows none.
    public static string Shown(string name) => Screen().Split('\n')
        .Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).FirstOrDefault();

    public static GameObject Named(string name) => Host.Objects.First(o => o.name == name);
}
