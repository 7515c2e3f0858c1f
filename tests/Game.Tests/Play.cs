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

    // Starts the stage as the title leaves it: the title's SendDataObject (past its Start, which
    // resets it) carries the choices, then scene 1 is loaded and its first tick run.
    public static GameLoadingControl Stage(int rank = 3, int playerno = 0, int badge = 0)
    {
        Load(0);
        Run(1);
        var send = GameObject.Find("SendDataObject").GetComponent<SendDataObject>();
        send.rank = rank;
        send.playerno = playerno;
        send.badgeno = badge;
        SceneManager.LoadScene(1);
        Run(1);
        return GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
    }

    public static void Run(int frames, params KeyCode[] keys) => Program.Run(frames, keys);

    // One slow frame: `ticks` fixed ticks before its one Update, as below 60 frames a second.
    public static void SlowFrame(int ticks)
    {
        Time.timeScale = ticks;
        Run(1);
        Time.timeScale = 1;
    }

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

    // The active objects with that tag.
    public static GameObject[] Live(string tag) =>
        Host.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();

    // The shot images of the live player bullets (set by player_bul once it has run a tick).
    public static string[] ShotSprites() =>
        Live("playerbullet").Select(o => o.GetComponent<SpriteRenderer>().sprite.name)
            .Where(n => n != "playerbullet").Distinct().OrderBy(n => n).ToArray();

    // An enemy bullet (EVEBulletSpawn's bullet 8), standing still at the given place.
    public static GameObject BulletAt(Vector2 position)
    {
        var b = GameObject.Find("EVEBulletSpawn").GetComponent<bulletspawn>().SpawnObject(8);
        b.transform.position = position;
        return b;
    }

    public static GameObject Named(string name) => Host.Objects.First(o => o.name == name);
}
