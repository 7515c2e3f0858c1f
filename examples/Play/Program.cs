// The host's part: registers the two scenes with the engine stand-in, loads the title, then reads
// lines from standard input, `<frames> [KEY ...]` (run that many frames with those KeyCode names
// held) or `show`, and prints the screen as text (also once at the end of input).
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        SceneManager.Register(0, TitleScene.Build);
        SceneManager.Register(1, StageScene.Build);
    }
}

public static class Program
{
    public static int Tick;

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "show")
                Console.Write(Screen());
            else
                Run(int.Parse(words[0]), words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
        }
        Console.Write(Screen());
    }

    // Holds exactly these keys and runs that many frames.
    public static void Run(int frames, params KeyCode[] keys)
    {
        Host.Keys.Clear();
        Host.Keys.UnionWith(keys);
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
            Tick++;
        }
    }

    // Scene and tick, the shown texts (`name: text`; a text faded to alpha 0 is not shown), the
    // player's place (and `focus` while its marker shows), the UI images' sprites from left to
    // right (`name:fill` for one filled below 1) and the number of active objects per tag.
    public static string Screen()
    {
        var live = Host.Objects.Where(o => o.activeInHierarchy).ToList();
        var s = new StringBuilder($"scene {SceneManager.GetActiveScene().buildIndex} tick {Tick}\n");
        foreach (GameObject o in live)
        {
            Text ui = o.GetComponent<Text>();
            TextMesh mesh = o.GetComponent<TextMesh>();
            string text = ui != null && ui.enabled && ui.color.a > 0 ? ui.text
                : mesh != null && mesh.color.a > 0 ? mesh.text : null;
            if (!string.IsNullOrWhiteSpace(text))
                s.Append($"{o.name}: {text.Trim().Replace("\n", " / ")}\n");
        }
        PlayerControl player = live.Select(o => o.GetComponent<PlayerControl>()).FirstOrDefault(p => p != null);
        if (player != null)
            s.Append($"player {player.transform.position.x:0.00} {player.transform.position.y:0.00}"
                + (player.pnt.GetComponent<Renderer>().enabled ? " focus" : "") + "\n");
        var images = live.Select(o => o.GetComponent<Image>())
            .Where(i => i != null && i.enabled && i.color.a > 0 && i.sprite != null)
            .OrderBy(i => i.transform.position.x)
            .Select(i => i.fillAmount < 1 ? $"{i.sprite.name}:{i.fillAmount:0.00}" : i.sprite.name);
        s.Append("images: " + string.Join(" ", images) + "\n");
        foreach (string tag in new[] { "enemyobj", "bullet", "playerbullet", "point" })
            s.Append($"{tag} {live.Count(o => o.tag == tag)}  ");
        return s.ToString().TrimEnd() + "\n";
    }
}
