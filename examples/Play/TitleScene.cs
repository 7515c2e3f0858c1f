// Builds the title scene (build index 0) in code, as the engine would load it from the scene
// file: the objects LoadingGame, Playerselecttext, practicemode, SendDataObject and fumomodelroll
// use, with their fields wired. Sprites and materials are blank placeholders.
using UnityEngine;
using UnityEngine.UI;
using static Parts;

public static class TitleScene
{
    public static void Build()
    {
        // Carries the menu choices into the stage scene; its Awake keeps it across the load.
        Obj("SendDataObject").AddComponent<SendDataObject>();

        var host = Obj("LoadingGame");
        var lg = host.AddComponent<LoadingGame>();
        host.AddComponent<Playerselecttext>();
        host.AddComponent<practicemode>();

        // Main menu: four 3D buttons (story, practice, tutorial, quit) and the help texts.
        lg.buttonarray3d = new GameObject[4];
        string[] buttons = { "story", "practice", "tutorial", "quit" };
        for (int i = 0; i < 4; i++)
            lg.buttonarray3d[i] = Sprite("button_" + buttons[i], new Vector3(2.5f, 1 - 0.8f * i, 0));
        lg.gamestart = UiText("gamestart", "开始游戏", new Vector3(2.5f, 1, 0));
        lg.tutorial = UiText("tutorial", "教学导览", new Vector3(2.5f, -0.6f, 0));
        lg.quit = UiText("quit", "退出", new Vector3(2.5f, -1.4f, 0));
        lg.info = UiText("info", "", new Vector3(0, -4, 0));
        lg.tutorialinfo = UiText("tutorialinfo", "", new Vector3(0, 0, 0));
        lg.tutorialinfo.enabled = false;
        lg.PlayingInfo = TextMeshObj("PlayingInfo", "Up/Down: choose  Z: confirm  X: back", new Vector3(0, -4.5f, 0));
        lg.badgeinfo = TextMeshObj("badgeinfo", "", new Vector3(0, -3, 0));

        // Intro: title art, loading rings, the white frame (a UI Image with no sprite) and cubes.
        lg.TitleImg = Sprite("TitleImg", new Vector3(-2, 2, 0));
        lg.TitleReimuImg = Sprite("TitleReimuImg", new Vector3(-2, 0, 0));
        lg.loading_r1 = Sprite("loading_r1", new Vector3(4, -4, 0));
        lg.loading_r2 = Sprite("loading_r2", new Vector3(4, -4, 0));
        lg.frame = Obj("frame");
        lg.frame.AddComponent<Image>().color = new Color(1, 1, 1, 1);
        lg.titlecube1 = Cube("titlecube1", new Vector3(-1, 0, 5));
        lg.titlecube2 = Cube("titlecube2", new Vector3(1, 0, 5));
        lg.rankselectcube1 = Cube("rankselectcube1", new Vector3(0, 0, 4));
        lg.rankselectcube1b = Cube("rankselectcube1b", new Vector3(0, 0, 4));
        lg.cylinder1 = Obj("cylinder1", new Vector3(0, -2, 6));
        lg.titlepartsys = new[] { Particles("titlepartsys0"), Particles("titlepartsys1") };
        lg.rankpartsys = Particles("rankpartsys");

        // The 3D camera and the poses it moves to: difficulty (1), tutorial (2), character (3).
        var cam = Obj("cam3d", new Vector3(0, 0, -10));
        lg.cam3d = cam.AddComponent<Camera>();
        lg.cam3dtran1 = Obj("cam3dtran1", new Vector3(0.5f, 0.3f, -9));
        lg.cam3dtran2 = Obj("cam3dtran2", new Vector3(-0.5f, 0.3f, -9));
        lg.cam3dtran3 = Obj("cam3dtran3", new Vector3(0.5f, -0.3f, -9));

        // Scrolling strips: found by name as the wrap points, and the two sprites the rank
        // strips swap between (rank 3 and the others).
        Obj("titlerollgroupbnd", new Vector3(-4, 5, 1));
        Obj("titlerollgroupbnd_1", new Vector3(4, 5, 1));
        Sprite("titlerollbound_spriteln", new Vector3(0, 10, 2));
        Sprite("titlerollbound_spriteoth", new Vector3(0, 10, 2));
        lg.titleroll = Strip("titleroll", -4);
        lg.titleroll2 = Strip("titleroll2_", 4);
        lg.rankroll = Strip("rankroll", -3);
        lg.rankroll2 = Strip("rankroll2_", 3);

        // Difficulty: blocks 1..4 are the ranks, 5 and 6 the selected and resting targets;
        // the labels (rankobj, children "text" and "text2") stay hidden.
        lg.buttonrank3d = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            var p = i >= 1 && i <= 4 ? new Vector3(0, 2.25f - 0.75f * i, 0)
                : i == 5 ? new Vector3(0.5f, 0, 0.3f) : i == 6 ? new Vector3(-0.3f, 0, -0.3f) : Vector3.zero;
            lg.buttonrank3d[i] = Sprite("buttonrank3d_" + i, p);
            lg.buttonrank3d[i].SetActive(false);
        }
        string[] ranks = { "Locked", "Easy", "Locked", "Normal" };
        lg.rankobj = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            lg.rankobj[i] = Obj("rankobj" + i, new Vector3(0, 1.5f - 0.75f * i, 0));
            UiText("text", ranks[i], Vector3.zero).transform.SetParent(lg.rankobj[i].transform);
            UiText("text2", "Rank " + i, Vector3.zero).transform.SetParent(lg.rankobj[i].transform);
            lg.rankobj[i].SetActive(false);
        }
        lg.ranktitleimg = Obj("ranktitleimg", new Vector3(-3, 3, 0));
        lg.ranktitletarget = Obj("ranktitletarget", new Vector3(-1, 0, 0));

        // Character: ring, selector, model image, name and info.
        lg.fumocircle = Hidden(Sprite("fumocircle", new Vector3(-2, 0, 0)));
        lg.fumoselect = Hidden(Sprite("fumoselect", new Vector3(-2, 0, 0)));
        lg.fumoimg = Hidden(Obj("fumoimg", new Vector3(-2, 0, 0)));
        lg.fumoname = Hidden(TextMeshObj("fumoname", "", new Vector3(2, 2, 0)));
        lg.fumoinfo = Hidden(TextMeshObj("fumoinfo", "", new Vector3(2, 0, 0)));

        // Badge: three badges on a chain, each with its icon child; four icon sprites.
        lg.badgechain = Hidden(Obj("badgechain", new Vector3(0, 2, 0)));
        lg.badgeyouwishfor = Hidden(Sprite("badgeyouwishfor", new Vector3(0, 3.5f, 0)));
        lg.badgelist = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            lg.badgelist[i] = Obj("badge" + i, new Vector3(-1.5f + 1.5f * i, 1, 0));
            Sprite("badgeico", lg.badgelist[i], Vector3.zero);
            lg.badgelist[i].SetActive(false);
        }
        lg.badgesprite = new Sprite[4];
        for (int i = 0; i < 4; i++)
            lg.badgesprite[i] = new Sprite { name = "badge" + i };

        // Practice: the title and the two rows (stage, section).
        lg.practicetitle = Hidden(Obj("practicetitle", new Vector3(0, 3, 0)));
        lg.select1 = Hidden(TextMeshObj("select1", "", new Vector3(0, 1, 0)));
        lg.select2 = Hidden(TextMeshObj("select2", "", new Vector3(0, 0, 0)));

        // The turning models behind the menu.
        var models = Obj("fumomodelroll", new Vector3(-3, -2, 3));
        var roll = models.AddComponent<fumomodelroll>();
        roll.cirnofumos = new GameObject[3];
        for (int i = 0; i < 3; i++)
            roll.cirnofumos[i] = Obj("cirnofumo" + i, models, new Vector3(i, 0, 0));
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Cube(string name, Vector3 position)
    {
        var go = Obj(name, position);
        go.AddComponent<MeshRenderer>().material = new Material();
        return go;
    }

    static GameObject Particles(string name)
    {
        var go = Obj(name);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    static GameObject TextMeshObj(string name, string text, Vector3 position)
    {
        var go = Obj(name, position);
        go.AddComponent<TextMesh>().text = text;
        return go;
    }

    // Three sprites stacked upwards from the top of the screen at x; they scroll down.
    static GameObject[] Strip(string name, float x)
    {
        var strip = new GameObject[3];
        for (int i = 0; i < 3; i++)
            strip[i] = Sprite(name + i, new Vector3(x, 5 - 2 * i, 1));
        return strip;
    }
}
