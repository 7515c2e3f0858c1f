// Items, the badge burst, and what a player sees
// beside them, in the stage scene as examples/Play builds it.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

public class ItemTests
{
    static GameObject Player => GameObject.Find("player");
    static Vector2 At => Player.transform.position;
    static Score_Control Score => GameObject.Find("EventSystem").GetComponent<Score_Control>();
    static whitebadgecontrol Meter => GameObject.Find("EventSystem").GetComponent<whitebadgecontrol>();

    // Items as a dying enemy drops them (bulletspawn's patterns -1..-3): the score item 79,
    // type 0 (blue point) or 1 (white badge), placed at the given spot.
    static scorepointfather[] Drop(int type, int count, Vector2 at) =>
        Enumerable.Range(0, count).Select(_ =>
        {
            var item = GameObject.Find("EVEBulletSpawn").GetComponent<bulletspawn>().SpawnObject(79);
            item.transform.position = at;
            var father = item.GetComponent<scorepointfather>();
            father.scorepoint.createscorepoint(type, -0.01f);
            return father;
        }).ToArray();

    static ReimuservitorControl[] Servitors() => Host.Objects.Where(o => o.activeInHierarchy)
        .Select(o => o.GetComponent<ReimuservitorControl>()).Where(s => s != null).ToArray();

    [Fact]
    public void ItemsDropRiseFallAndHomeInToTheCounters()
    {
        Stage();
        Run(150, Z);                                       // the first wave falls to the shots,
        Assert.NotEqual("0", Shown("bluepointcount"));     // and its blue points are taken

        Stage();
        Press(B, 40);                                      // the boss's dialogue: nothing else about
        var item = Drop(0, 1, At + new Vector2(3, 1))[0];  // beside the player; gone below by tick 80
        var look = item.GetComponent<SpriteRenderer>();
        Run(2);
        Assert.InRange(look.color.a, 0.01f, 0.9f);         // fading in, in the blue point's look
        Assert.Equal("bluepoint", look.sprite.name);
        Run(8);
        float top = item.transform.position.y;
        Assert.True(top > At.y + 1 && look.color.a == 1);  // risen
        Run(30);
        Assert.True(item.transform.position.y < top - 0.2f); // falling

        Drop(0, 1, At);                                    // touched: homes in and is taken
        Drop(1, 1, At);
        Run(20);
        Assert.Equal(("1", "1 / 15"), (Shown("bluepointcount"), Shown("whitebadge")));

        Run(60, UpArrow);                                  // above the item line (y 2)
        Assert.True(item == null);                         // the first one fell out of the box
        Drop(0, 1, At + new Vector2(3, -3));               // blue points home in from afar,
        var badge = Drop(1, 1, At + new Vector2(-3, -3))[0]; // white badges only when touched
        Run(30);
        Assert.Equal(("2", "1 / 15"), (Shown("bluepointcount"), Shown("whitebadge")));
        Assert.False(badge.scorepoint.needtodestory);

        Run(60, DownArrow);                                // below the line again: a bomb pulls them
        Drop(0, 1, At + new Vector2(3, 3));
        Run(1, X);
        Run(30);
        Assert.Equal("3", Shown("bluepointcount"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AFullMeterBurstsAndItsEndBringsServitorsOrMarisasSpecialShot()
    {
        // Reimu with badge 0: 15 white badges fill the meter; blue points taken in the burst count
        // for its bonus level.
        var game = Stage(badge: 0);
        Press(B, 40);
        Drop(1, 15, At);
        while (!Meter.badgehyper && game.fcount < 100)
            Run(1);
        int start = game.fcount;
        Run(10);
        Assert.Equal("REQUIRE / MORE / BADGE", Shown("bonuslevel"));
        Drop(0, 30, At);
        Run(30);
        Assert.Equal(("30", "BONUS LV 2"), (Shown("bluepointcount"), Shown("bonuslevel")));
        Assert.Empty(Servitors());

        while (Meter.badgehyper && game.fcount < start + 400)
            Run(1);
        Assert.InRange(game.fcount - start, 299, 301);     // the meter drains in 300 ticks
        Run(1);
        Assert.Equal(("0 / 15", null, "30"), (Shown("whitebadge"), Shown("bonuslevel"), Shown("bluepointcount")));
        var types = Servitors().Select(s => s.type).OrderBy(t => t).ToArray();
        Assert.Equal(new[] { 3, 3, 5, 5, 5 }, types);       // level 2: three type 5, two type 3

        Run(1200 - game.fcount);                           // and one every 1200 ticks
        Assert.Contains(Servitors(), s => s.type == 1);

        // Marisa with badge 1: no blue points is level 1; its end sets the special-attack counter,
        // whose shots (type 6) replace her lasers once she can shoot again.
        game = Stage(playerno: 1, badge: 1);
        Press(B, 40);
        Drop(1, 15, At);
        Run(30);
        Assert.Equal("BONUS LV 1", Shown("bonuslevel"));
        Run(300);
        var control = Player.GetComponent<PlayerControl>();
        Assert.Equal(300, control.marisabadgespeicalattack12count);
        while (!game.canshoot && game.fcount < 1000)
            Run(1, LeftControl);                           // skip the boss's dialogue
        Run(8, Z);
        Assert.Equal(new[] { "playerbullet8" }, ShotSprites());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void GrazeItemLineOptionsBackgroundAndPoolCounter()
    {
        // Reimu at the boss's dialogue: the options slide with focus; a bullet in the graze area
        // lights the sparks, which go out within 10 ticks.
        Stage();
        Press(B, 40);
        var reimu = Named("reimu_oytm").GetComponent<reimu_oytm_control>();
        float Lift() => reimu.oytm3.transform.position.y - reimu.oytm1.transform.position.y;
        float lift = Lift();
        Run(12, LeftShift);
        Assert.Equal(lift + 0.45f, Lift(), 3);             // 1, 2 down 0.3; 3, 4 up 0.15
        Run(12);
        Assert.Equal(lift, Lift(), 3);

        var sparks = Named("point_grze").GetComponent<ParticleSystem>();
        Assert.True(sparks.isPaused);
        BulletAt(At + new Vector2(0.4f, 0));                // grows in, then touches
        bool lit = false;
        for (int i = 0; i < 20 && !lit; i++)
        {
            Run(1);
            lit = sparks.isPlaying && !sparks.isPaused;
        }
        Assert.True(lit);
        Run(20);
        Assert.True(sparks.isPaused);

        // Marisa from the stage's start: her options orbit, their particles run with her laser;
        // the item line fades in and out, the fog thins, the 3D camera advances, the pool fills.
        var game = Stage(playerno: 1);
        var line = Named("itemgetborderline").GetComponent<SpriteRenderer>();
        var camera = Named("cameracube").transform;
        var option = Player.GetComponent<marisa_b_control>().bgl[0];
        var particles = option.transform.Find("parsys").GetComponent<ParticleSystem>();
        double Angle() => Math.Atan2(option.transform.position.y - Player.transform.position.y,
            option.transform.position.x - Player.transform.position.x) * 180 / Math.PI;
        (float alpha, float fog, float z, double a) = (line.color.a, RenderSettings.fogDensity, camera.position.z, Angle());
        Assert.Equal((0f, 0.3f, "100"), (alpha, fog, Shown("Poolleft")));

        Run(10, Z);
        Assert.Equal(a + 20, Angle(), 1);                  // 2 degrees a tick
        Assert.True(particles.isPlaying);
        Run(10);
        Assert.False(particles.isPlaying);

        Run(90 - game.stfcount, Z);                        // the line is in at 90
        Assert.Equal(0.6f, line.color.a, 3);
        Run(210 - game.stfcount, Z);                       // and out at 210
        Assert.Equal(0f, line.color.a);
        Assert.InRange(RenderSettings.fogDensity, 0.06f, 0.2f);
        Assert.InRange(camera.position.z - z, 13, 15);     // 4 units/s
        Assert.True(int.Parse(Shown("Poolleft")) < 100);
    }
}
