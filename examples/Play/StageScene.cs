// Builds the stage scene (build index 1) in code, as the engine would load it from the scene file:
// the objects the stage scripts find by name, every public field they use, and the prefabs they
// clone. Sprites are blank placeholders. The play box is 9 x 10 units around the origin: x -4.5..4.5, y -5..5.
using UnityEngine;
using UnityEngine.UI;
using static Parts;

public static class StageScene
{
    public static void Build()
    {
        // The controller object; GameLoadingControl comes first so its tick runs before the rest.
        var eventsys = Obj("EventSystem");
        // All six controllers live on the one EventSystem object, and that object is what
        // det_point, point_grze, the spawner and the boss receive as eventsys.
        var game = eventsys.AddComponent<GameLoadingControl>();
        var images = eventsys.AddComponent<ImageControl>();
        var score = eventsys.AddComponent<Score_Control>();
        var badge = eventsys.AddComponent<whitebadgecontrol>();
        var badgesys = eventsys.AddComponent<BadgeSystemControl>();
        var onstage = eventsys.AddComponent<OnStageControl>();

        // The corners of the play box, and the walls that keep the player inside it.
        var leftbound = Obj("Point_Leftbound", new Vector3(-4.5f, 5, 0));
        // Point_Leftbound is the top-left corner (-4.5, 5) and Point_Rightbound the bottom-right
        // corner (4.5, -5); TailRadar and both clear circles take this pair.
        var rightbound = Obj("Point_Rightbound", new Vector3(4.5f, -5, 0));
        var boundline = Obj("boundline");
        // Walls are one unit thick with their inner faces on the box edges: wall_left at x -5,
        // width 1, spans -5.5..-4.5. The side walls are 12 tall (y -6..6) and the top and bottom
        // 11 wide (x -5.5..5.5), so they meet at the corners.
        Wall("wall_left", boundline, new Vector3(-5, 0, 0), new Vector2(1, 12));
        Wall("wall_right", boundline, new Vector3(5, 0, 0), new Vector2(1, 12));
        Wall("wall_top", boundline, new Vector3(0, 5.5f, 0), new Vector2(11, 1));
        Wall("wall_bottom", boundline, new Vector3(0, -5.5f, 0), new Vector2(11, 1));

        // Edge zones outside the box. Enemy bullets die just outside it; player bullets further
        // out, the top one above the reach of Marisa's lasers (up to about y 24.5).
        Zone<bounddestorybullet>("bulletzone_left", new Vector3(-6.5f, 0, 0), new Vector2(3, 22));
        Zone<bounddestorybullet>("bulletzone_right", new Vector3(6.5f, 0, 0), new Vector2(3, 22));
        Zone<bounddestorybullet>("bulletzone_top", new Vector3(0, 7, 0), new Vector2(16, 3));
        Zone<bounddestorybullet>("bulletzone_bottom", new Vector3(0, -7, 0), new Vector2(16, 3));
        // The player-bullet zones form a ring whose hole is x -6..6, y -7..26: the sides span x
        // ±6..±20 and y -20..26, the top y 26..40 and the bottom y -20..-7.
        Zone<bounddestroyplayerbullet>("playerbulletzone_left", new Vector3(-13, 3, 0), new Vector2(14, 46));
        Zone<bounddestroyplayerbullet>("playerbulletzone_right", new Vector3(13, 3, 0), new Vector2(14, 46));
        Zone<bounddestroyplayerbullet>("playerbulletzone_top", new Vector3(0, 33, 0), new Vector2(40, 14));
        Zone<bounddestroyplayerbullet>("playerbulletzone_bottom", new Vector3(0, -13.5f, 0), new Vector2(40, 13));

        Obj("Main Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
        Obj("point_col");
        var itemline = Sprite("itemgetborderline", new Vector3(0, 2, 0));
        // Alpha 0.6 leaves the item line partly transparent; the same object goes to both
        // PlayerControl and OnStageControl as itemgetborderline.
        itemline.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.6f);
        // The respawn point at y -6.5 is 1.5 below the box and below wall_bottom, which spans y
        // -6..-5.
        var respawn = Obj("respawnpnt", new Vector3(0, -6.5f, 0));

        // Sprites: score digits, player shots, items, badges; enemy-bullet prefabs (79 = item).
        score.imagelist = new Sprite[10];
        // Digit sprite i is named by its own digit, so imagelist[d] is the sprite for digit d.
        for (int i = 0; i < 10; i++)
            score.imagelist[i] = new Sprite { name = i.ToString() };
        images.playerbullet = new Sprite[14];
        for (int i = 0; i < 14; i++)
            images.playerbullet[i] = new Sprite { name = "playerbullet" + i };
        // Order matters here: index 0 is the blue point and index 1 the white badge.
        images.pointimg = new[] { new Sprite { name = "bluepoint" }, new Sprite { name = "whitebadge" } };
        badgesys.badgeimg = new Sprite[4];
        for (int i = 0; i < 4; i++)
            badgesys.badgeimg[i] = new Sprite { name = "badge" + i };
        // One array of 81 templates, indices 0..80, named bullet0..bullet80 except at index 79.
        // Every bulletspawn built below (on the boss, the enemy, the servitor and EVEBulletSpawn)
        // gets this same array.
        var bulary = new GameObject[81];
        for (int i = 0; i < 81; i++)
            bulary[i] = i == 79 ? ScoreItemPrefab() : BulletPrefab(i);
        // One shot template, given both to PlayerControl and to the servitor prefab.
        var playerbullet = PlayerBulletPrefab();

        // The player: body, hit box, graze, radar, focus marker, options of both characters.
        var player = Sprite("player", new Vector3(0, -3.5f, 0));
        var pc = player.AddComponent<PlayerControl>();
        var marisa = player.AddComponent<marisa_b_control>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        // The body circle (radius 0.2) is the only solid collider on the player, so it is the one
        // the walls can block. The children below are triggers of radius 0.05 (hit point), 0.5
        // (graze) and 0.25 (radar), all centred on the player.
        player.AddComponent<CircleCollider2D>().radius = 0.2f;
        var det = Trigger(Obj("det_point", player, Vector3.zero), 0.05f).AddComponent<det_point>();
        det.eventsys = eventsys;
        var graze = Trigger(Obj("point_grze", player, Vector3.zero), 0.5f);
        graze.AddComponent<ParticleSystem>();
        graze.AddComponent<point_grze>().eventsys = eventsys;
        var radar = Trigger(Obj("TailRadar", player, Vector3.zero), 0.25f).AddComponent<TailRadar>();
        radar.leftbound = leftbound;
        radar.rightbound = rightbound;
        // Screen reports focus while this marker's Renderer is enabled.
        pc.pnt = Sprite("pnt", player, Vector3.zero);
        pc.itemgetborderline = itemline;
        pc.respawnpnt = respawn;
        pc.boundline = boundline;
        pc.playerbullet1 = playerbullet;
        // The player gets its own clear circle; the boss gets a second one below.
        pc.ClearBulletPoint = ClearCircle("ClearBulletPoint", leftbound, rightbound);
        pc.armorparsys = Obj("armorparsys", player, Vector3.zero).AddComponent<ParticleSystem>();
        Obj("circlecenter", player, Vector3.zero);
        marisa.bgl = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            // Options sit 0.8 from the player at 45, 135, 225 and 315 degrees. For example, i = 0
            // gives a = π/4 and the position (0.57, 0.57), and i = 2 gives (-0.57, -0.57).
            float a = Mathf.PI / 4 + i * Mathf.PI / 2;
            var option = Sprite("bgl" + i, player, new Vector3(0.8f * Mathf.Cos(a), 0.8f * Mathf.Sin(a), 0));
            Sprite("child (1)", option, Vector3.zero);
            Sprite("child", option, Vector3.zero);
            Obj("parsys", option, Vector3.zero).AddComponent<ParticleSystem>();
            marisa.bgl[i] = option;
        }
        var reimu = Obj("reimu_oytm", player, Vector3.zero).AddComponent<reimu_oytm_control>();
        // The four oytm sprites are children of the player, not of reimu_oytm, so they move with
        // the player's transform directly.
        reimu.oytm1 = Sprite("oytm1", player, new Vector3(-0.8f, 0.2f, 0));
        reimu.oytm2 = Sprite("oytm2", player, new Vector3(0.8f, 0.2f, 0));
        reimu.oytm3 = Sprite("oytm3", player, new Vector3(-0.4f, 0.5f, 0));
        reimu.oytm4 = Sprite("oytm4", player, new Vector3(0.4f, 0.5f, 0));

        // Spawn points. Enemies come in from the left (1) and right (2) edges and from the top
        // (7 left, 8 right); 3..6 are not used by the waves.
        var spawner = Obj("EnemySpawn").AddComponent<EnemySpawn>();
        spawner.eventsys = eventsys;
        spawner.enemyobject = EnemyPrefab(bulary);
        // The side spawns sit at x ±4.7, 0.2 outside the box; the top spawns sit at y 5.3, 0.3
        // above it.
        spawner.spn1 = Obj("spn1", new Vector3(-4.7f, 3, 0));
        spawner.spn2 = Obj("spn2", new Vector3(4.7f, 3, 0));
        spawner.spn3 = Obj("spn3", new Vector3(-4.7f, 1, 0));
        spawner.spn4 = Obj("spn4", new Vector3(4.7f, 1, 0));
        spawner.spn5 = Obj("spn5", new Vector3(-3.5f, 5.3f, 0));
        spawner.spn6 = Obj("spn6", new Vector3(3.5f, 5.3f, 0));
        spawner.spn7 = Obj("spn7", new Vector3(-2, 5.3f, 0));
        spawner.spn8 = Obj("spn8", new Vector3(2, 5.3f, 0));

        // Boss waypoints ES_Point0..16: 6 midboss entry (it glides about 3.5 toward 8), 7 exit
        // and boss entry, 8..10 the boss's stations (distinct x), 13..15 the dash re-entry points
        // (about 5.2 above where the dash stops; 13 is also where the boss waits), 16 parking.
        var points = new Vector3[]
        {
            new Vector3(-4, 6, 0), new Vector3(-2.4f, 6, 0), new Vector3(-0.8f, 6, 0), new Vector3(0.8f, 6, 0),
            new Vector3(2.4f, 6, 0), new Vector3(4, 6, 0), new Vector3(3.5f, 6.5f, 0), new Vector3(-3.5f, 6.5f, 0),
            new Vector3(0, 2.5f, 0), new Vector3(-2, 3, 0), new Vector3(2, 3.2f, 0), new Vector3(-4, 7, 0),
            new Vector3(4, 7, 0), new Vector3(0.5f, 7.7f, 0), new Vector3(-2.5f, 7.7f, 0), new Vector3(2.5f, 7.7f, 0),
            new Vector3(0, 12, 0),
        };
        // Waypoint i is named ES_Point plus i and stored at index i, so the boss's enemyspawnpoint
        // indexes match both the names and the points table above.
        var waypoints = new GameObject[points.Length];
        for (int i = 0; i < points.Length; i++)
            waypoints[i] = Obj("ES_Point" + i, points[i]);
        Obj("ES_PointCirnoPNT1", new Vector3(-2.3f, 4.3f, 0));
        Obj("ES_PointCirnoPNT2", new Vector3(-0.45f, 4.3f, 0));
        Obj("ES_PointCirnoPNT3", new Vector3(1.4f, 4.3f, 0));

        // The boss waits off screen at ES_Point13 until it is called.
        var boss = Trigger(Sprite("BossObject", points[13]), 0.5f);
        boss.tag = "bossobj";
        boss.AddComponent<Rigidbody2D>();
        boss.AddComponent<Animator>();
        var info = boss.AddComponent<bossObjectinfo>();
        Sprite("bosscircle", boss, Vector3.zero).AddComponent<boss_circle>();
        info.eventsys = eventsys;
        info.enemyspawnpoint = waypoints;
        // These are two separate spawners, both children of the boss at its centre and both
        // holding the shared bullet array.
        info.bls = Spawner("BulletSpawn", boss, bulary);
        info.bls2 = Spawner("BulletSpawn2", boss, bulary);
        info.bosshp = UiImage("bosshp", new Vector3(0, 4.9f, 0), new Sprite { name = "bosshp" });
        // The two timer digits start without a sprite, and Screen lists only images whose sprite
        // is set.
        info.bosshpmod10 = UiImage("bosstime10", new Vector3(-4.3f, 4.6f, 0), null);
        info.bosshpmod1 = UiImage("bosstime1", new Vector3(-4.0f, 4.6f, 0), null);
        info.bossname = UiText("bossname", "", new Vector3(-3.5f, 4.8f, 0));
        info.spellcardname = UiText("spellcardname", "", new Vector3(4.4f, 9.2f, 0));
        info.spellcardinfo = UiText("spellcardinfo", "", new Vector3(2, 3.8f, 0));
        info.bosstalkingtext = UiText("bosstalkingtext", "", new Vector3(0, -3, 0));
        info.bosstalkingslot = Sprite("bosstalkingslot", new Vector3(0, -3, 0));
        info.bossclearbulletpoint = ClearCircle("BossClearBulletPoint", leftbound, rightbound);
        info.bossquit = Obj("bossquit", boss, Vector3.zero).AddComponent<ParticleSystem>();
        info.Gethitpart = Obj("Gethitpart", boss, Vector3.zero);
        info.Gethitpart.AddComponent<ParticleSystem>();
        info.speicaleffectsprite = new Sprite[0];

        // Enemy bullets, the bullet pool and its counter.
        Spawner("EVEBulletSpawn", null, bulary);
        Obj("Bulletpool").AddComponent<bulletpoolControl>();
        // Poolleft starts empty, and Screen skips blank texts, so it shows nothing until a script
        // sets its text.
        UiText("Poolleft", "", new Vector3(6.5f, -4.5f, 0));

        // The timeline.
        onstage.EnemySpawn = spawner.gameObject;
        onstage.boss = boss;
        onstage.itemgetborderline = itemline;

        // Side panel: score digits, blue points, badge meter and bonus, player info, badges.
        score.scoreimg = new Image[10];
        for (int i = 0; i < 10; i++)
            score.scoreimg[i] = UiImage("score" + i, new Vector3(5.3f + 0.3f * i, 4.5f, 0), score.imagelist[0]);
        score.bluepointcounttext = UiText("bluepointcount", "0", new Vector3(6.5f, 3, 0));
        badge.whitebadgetext = UiText("whitebadge", "", new Vector3(6.5f, 2.5f, 0));
        game.bonusleveltext = UiText("bonuslevel", "", new Vector3(6.5f, 1.5f, 0)).gameObject;
        game.playerinfotext = Obj("playerinfo", new Vector3(6.5f, 3.8f, 0));
        // GameLoadingControl rewrites this TextMesh with LIFE and SP on every fixed tick.
        game.playerinfotext.AddComponent<TextMesh>();
        // The three list badges stand 0.7 apart in x, at 5.8, 6.5 and 7.2.
        game.listbadge1 = Sprite("listbadge1", new Vector3(5.8f, 0, 0));
        game.listbadge2 = Sprite("listbadge2", new Vector3(6.5f, 0, 0));
        game.listbadge3 = Sprite("listbadge3", new Vector3(7.2f, 0, 0));
        game.bybadge = Sprite("bybadge", new Vector3(6.5f, -1, 0));
        badgesys.Reimuservitor = ServitorPrefab(bulary, playerbullet);

        // The 3D background: a moving camera rig, the ground, the spell-card cut-in sprites.
        var bg = Obj("background3D").AddComponent<backgroundControl3D>();
        // The 3D cameras below are children at zero offset, so they move with this rigid body at z
        // 20.
        bg.cameracube = Obj("cameracube", new Vector3(0, 0, 20));
        bg.cameracube.AddComponent<Rigidbody>();
        bg.Camera3d = Obj("Camera3d", bg.cameracube, Vector3.zero).AddComponent<Camera>();
        bg.skyboxCamera = Obj("skyboxCamera", bg.cameracube, Vector3.zero).AddComponent<Camera>();
        bg.SpellCardCamera = Obj("SpellCardCamera", new Vector3(0, 0, -10)).AddComponent<Camera>();
        bg.SpellCardCamera.enabled = false;
        // The two ground pieces lie 20 apart in z, at 40 and 60.
        bg.ground = Obj("ground", new Vector3(0, -2, 40));
        bg.ground2 = Obj("ground2", new Vector3(0, -2, 60));
        bg.skyblock1 = new Material();
        bg.spellcardshow = new GameObject[4];
        for (int i = 0; i < 4; i++)
            bg.spellcardshow[i] = Sprite("spellcardshow" + i, new Vector3(-2 + 1.3f * i, -1 + 0.5f * i, 0));
    }

    // Prefabs: built like scene objects, then turned into templates.

    static GameObject BulletPrefab(int i)
    {
        // Bullet i is a trigger circle of radius 0.1 tagged bullet, which is the tag Screen counts
        // as bullet.
        var go = Trigger(Sprite("bullet" + i, Vector3.zero), 0.1f);
        go.tag = "bullet";
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<bullet>();
        return Host.Prefab(go);
    }

    // bulary[79]: the item (blue point or white badge); its child carries the pickup.
    static GameObject ScoreItemPrefab()
    {
        var go = Sprite("scoreitem", Vector3.zero);
        var father = go.AddComponent<scorepointfather>();
        // The pickup is a child that alone carries the trigger and the point tag, so Screen counts
        // items by this child while the sprite stays on the parent.
        var point = Trigger(Obj("point", go, Vector3.zero), 0.5f);
        point.tag = "point";
        point.AddComponent<Rigidbody2D>();
        father.scorepoint = point.AddComponent<scorepoint>();
        return Host.Prefab(go);
    }

    static GameObject PlayerBulletPrefab()
    {
        var go = Sprite("playerbullet", Vector3.zero);
        go.tag = "playerbullet";
        go.AddComponent<Rigidbody2D>();
        var box = go.AddComponent<BoxCollider2D>();
        // The shot collider is a tall, thin trigger box, 0.15 wide and 0.6 high.
        box.size = new Vector2(0.15f, 0.6f);
        box.isTrigger = true;
        var shot = go.AddComponent<player_bul>();
        Obj("GeneralPart", go, Vector3.zero).AddComponent<ParticleSystem>();
        Obj("FireMarisa", go, Vector3.zero).AddComponent<ParticleSystem>();
        Obj("FireMarisa2", go, Vector3.zero).AddComponent<ParticleSystem>();
        Sprite("spr2", go, Vector3.zero);
        // endgas sits 0.3 below the centre, half of the box's 0.6 height, which puts it on the
        // box's bottom edge.
        shot.endgas = Sprite("endgas", go, new Vector3(0, -0.3f, 0));
        // Both flags are set on the template itself rather than on each shot.
        shot.canbedestorybyenemyandboss = true;
        shot.onetrigger = true;
        return Host.Prefab(go);
    }

    static GameObject EnemyPrefab(GameObject[] bulary)
    {
        var go = Trigger(Sprite("enemy", Vector3.zero), 0.4f);
        go.tag = "enemyobj";
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        var info = go.AddComponent<EnemyObjectinfo>();
        // Unlike the boss, the enemy carries its bulletspawn on its own object, not on a child.
        var bls = go.AddComponent<bulletspawn>();
        bls.bulary = bulary;
        info.bls = bls;
        info.Gethitpart = Obj("Gethitpart", go, Vector3.zero);
        info.Gethitpart.AddComponent<ParticleSystem>();
        info.CIRNONUMBER = Sprite("CIRNONUMBER", go, Vector3.zero);
        return Host.Prefab(go);
    }

    static GameObject ServitorPrefab(GameObject[] bulary, GameObject playerbullet)
    {
        // The servitor uses Obj rather than Sprite, so its root has no SpriteRenderer; only its
        // child sprite does.
        var go = Trigger(Obj("Reimuservitor"), 0.5f);
        go.AddComponent<ReimuservitorControl>().playerbullet1 = playerbullet;
        Spawner("BulletSpawn", go, bulary);
        Sprite("表层图片", go, Vector3.zero);
        return Host.Prefab(go);
    }

    // Scene pieces.

    static bulletspawn Spawner(string name, GameObject parent, GameObject[] bulary)
    {
        var bls = Obj(name, parent, Vector3.zero).AddComponent<bulletspawn>();
        bls.bulary = bulary;
        return bls;
    }

    // The bullet-clearing circle: parked far away until a bomb, miss or phase change places it.
    static GameObject ClearCircle(string name, GameObject leftbound, GameObject rightbound)
    {
        // The point (1000, 1000) lies outside every edge zone, whose widest reach is x ±20 and y
        // up to 40, so a parked circle touches none of them.
        var go = Trigger(Sprite(name, new Vector3(1000, 1000, 0)), 0.5f);
        go.AddComponent<Rigidbody2D>();
        var clear = go.AddComponent<ClearBulletPoint>();
        clear.leftbnd = leftbound;
        clear.rightbnd = rightbound;
        return go;
    }

    static void Wall(string name, GameObject parent, Vector3 position, Vector2 size)
    {
        // Wall never sets isTrigger, so these colliders stay solid, unlike the ones Zone makes.
        Obj(name, parent, position).AddComponent<BoxCollider2D>().size = size;
    }

    static void Zone<T>(string name, Vector3 position, Vector2 size) where T : MonoBehaviour
    {
        var go = Obj(name, position);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = size;
        // With isTrigger set, the zone reports overlaps instead of blocking; the component T is
        // added after the collider.
        box.isTrigger = true;
        go.AddComponent<T>();
    }

    static GameObject Trigger(GameObject go, float radius)
    {
        var c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        c.isTrigger = true;
        return go;
    }

    static Image UiImage(string name, Vector3 position, Sprite sprite)
    {
        // The sprite may be null, as it is for the two timer digits.
        var image = Obj(name, position).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }
}
