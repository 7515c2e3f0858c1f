// The stage scene as examples/Play builds it, driven by keys.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

public class StageTests
{
    static GameObject Player => GameObject.Find("player");
    static PlayerControl Control => Player.GetComponent<PlayerControl>();

    [Fact]
    public void BadgeScreenZLoadsTheStageWithTheTitlesChoices()
    {
        Play.Load(0);
        Play.Run(120);
        Play.Press(Z, 70);          // story -> difficulty
        Play.Press(UpArrow);        // rank 0 -> 3 (Normal)
        Play.Press(Z, 70);          // -> character
        Play.Press(DownArrow);      // Marisa
        Play.Press(Z, 70);          // -> badge
        Play.Press(DownArrow, 20);  // badge 1
        Play.Run(1, Z);             // loads scene 1 at the frame's end
        Play.Run(1);

        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.DoesNotContain(Host.Objects, o => o.name == "LoadingGame");
        var sent = GameObject.Find("SendDataObject").GetComponent<SendDataObject>();   // kept by the load
        Assert.Equal((3, 1, 1, false), (sent.rank, sent.playerno, sent.badgeno, sent.practice));
        var game = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        Assert.Equal((3, 1, 1, false), (game.rank, game.playerno, game.accompanybadgeno, game.practice));
        Assert.Equal(1, game.stage);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ArrowsMoveAt6ShiftAt3AndTheWallsHoldThePlayer()
    {
        Stage();
        Play.Press(B, 40);           // straight to the boss: no waves, and the dialogue waits
        float x0 = Player.transform.position.x;
        Play.Run(30, RightArrow);
        Assert.InRange(Player.transform.position.x - x0, 2.8f, 3.2f);      // 6 units/s
        Assert.False(Control.pnt.GetComponent<Renderer>().enabled);

        Play.Run(30, LeftArrow, LeftShift);
        Assert.InRange(Player.transform.position.x - x0, 1.3f, 1.7f);      // 3 units/s
        Assert.True(Control.pnt.GetComponent<Renderer>().enabled);         // focus marker

        Play.Run(120, RightArrow, UpArrow);
        var p = Player.transform.position;
        Assert.InRange(p.x, 4.0f, 4.5f);                                   // right wall
        Assert.InRange(p.y, 4.5f, 5.0f);                                   // top wall
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ReimuShootsNeedlesAndAmuletsThatHitEnemies()
    {
        Stage(rank: 3, playerno: 0);
        Play.Run(10, Z);
        Assert.Equal(new[] { "playerbullet0", "playerbullet2" }, ShotSprites());   // types 0, 1
        Play.Run(10, Z, LeftShift);
        Assert.Contains("playerbullet3", ShotSprites());                          // types 2, 3

        // The first wave crosses the player's column; the shots take hp and score 10 a hit.
        Play.Run(150, Z);
        var score = GameObject.Find("EventSystem").GetComponent<Score_Control>();
        Assert.True(score.totalscore > 0);
    }

    [Fact]
    public void ReimusFocusedShotTurnsTowardAnEnemyAndNotPastIt()
    {
        Stage(rank: 3, playerno: 0);
        var spawner = GameObject.Find("EnemySpawn").GetComponent<EnemySpawn>();
        spawner.SpawnEnemy(0, 0, 0, true, 0, 0, 0, 7, false, false);
        spawner.ctenemyobject.transform.position = new Vector2(0.7f, 4.5f);   // 0.1 right of the right shot

        // The first right-hand type 2 shot, once it is past the ticks that turn it.
        GameObject shot = null;
        for (int i = 0; i < 60 && (shot == null || shot.transform.position.y < 2); i++)
        {
            Run(1, Z, LeftShift);
            shot ??= Live("playerbullet").FirstOrDefault(b => b.transform.localScale.y == 5 && b.transform.position.x > 0);
        }
        float z = shot.transform.eulerAngles.z;      // the sprite turns against the heading
        float heading = (z > 180 ? 360 - z : -z) * Mathf.PI / 180;
        Assert.InRange(heading, 0f, 0.04f);         // about 0.02 right, as the enemy lies
    }

    [Fact]
    public void MarisaFiresFourLasersAtHerOptionsAndFocusedShells()
    {
        Stage(rank: 3, playerno: 1);
        Play.Run(60, Z);
        var lasers = Live("playerbullet").Where(o => o.GetComponent<SpriteRenderer>().sprite.name == "playerbullet11").ToArray();
        Assert.Equal(4, lasers.Length);                                            // type 7
        var options = Player.GetComponent<marisa_b_control>().bgl;
        foreach (var laser in lasers)
            Assert.Contains(options, o => Mathf.Abs(o.transform.position.x - laser.transform.position.x) < 0.01f
                && Mathf.Abs(o.transform.position.y + 9.5f - laser.transform.position.y) < 0.01f);

        Play.Run(20, Z, LeftShift);
        Assert.Equal(new[] { "playerbullet12", "playerbullet13" }, ShotSprites()); // types 10, 9
    }

    [Theory]
    [InlineData(3)]
    [InlineData(1)]
    public void TheTimelineSendsWavesAndKillsScoreInTheDigits(int rank)
    {
        var game = Stage(rank: rank);
        Play.Run(30);
        Assert.NotEmpty(Live("enemyobj"));                // slice 0's first wave

        Play.Run(620, Z);
        Play.Run(60);                                     // the last shots land
        Assert.Equal(1, game.slice);                      // slice 0 lasts 640 ticks
        var score = GameObject.Find("EventSystem").GetComponent<Score_Control>();
        Assert.True(score.totalscore >= 1000);            // at least one enemy destroyed
        string digits = string.Concat(score.scoreimg.Select(i => i.sprite.name));
        Assert.Equal(score.totalscore.ToString("D10"), digits);
    }

    // Slice 3's pair fires pattern 4 (Normal) or 14 (Easy): a volley every 60 (120) ticks in the
    // pattern's first 120 ticks, then every 40 (100) up to its tick 180.
    [Theory]
    [InlineData(3, 60, 40)]
    [InlineData(1, 120, 100)]
    public void TheSlice3PairSpacesItsVolleysByThePatternsAge(int rank, int first, int second)
    {
        var game = Stage(rank: rank);
        game.slice = 3;
        game.stfcount = 0;
        Play.Run(71);                                     // the pair enters at tick 70
        var pair = Live("enemyobj").Select(o => o.GetComponent<bulletspawn>()).ToArray();
        Assert.Equal(2, pair.Length);
        var seen = new HashSet<GameObject>(Host.Objects);
        var volleys = new List<int>();
        while (game.fcount - pair[0].srfcount < 180)
        {
            Play.Run(1);
            if (Host.Objects.Count(o => o.name == "bullet33(Clone)" && seen.Add(o)) >= 60)
                volleys.Add(game.fcount);
        }
        Assert.NotEmpty(volleys);
        Assert.All(volleys, t => Assert.Equal(0, t % (t - pair[0].srfcount <= 120 ? first : second)));
    }

    [Fact]
    public void HitsBombThenMissAndXBombsClearBullets()
    {
        var game = Stage();
        Play.Press(B, 40);                                // the boss's dialogue: no bullets about
        Vector2 at = Player.transform.position;

        BulletAt(at);                                     // sp 24: an automatic bomb
        Play.Run(2);
        Assert.Equal((2, 14), (game.life, game.sp));
        Assert.True(Control.isbomb);

        Play.Run(240);                                    // the bomb's 240 ticks
        BulletAt(at);                                     // sp 14 < 16: a miss
        Play.Run(3);
        Assert.Equal((1, 24), (game.life, game.sp));
        Assert.True(Control.ismiss);
        Assert.True(Player.transform.position.y < -5);    // back in from below

        Play.Run(245);
        Assert.False(Control.ismiss || Control.isinvi);
        Play.Run(1, X);                                   // X bombs with sp >= 8
        Assert.Equal(16, game.sp);
        Assert.True(Control.isbomb);

        // The bomb's circle grows from the player and clears a bullet 1.5 above.
        var bullet = BulletAt((Vector2)Player.transform.position + new Vector2(0, 1.5f));
        Play.Run(60);
        Assert.True(bullet == null || !bullet.activeInHierarchy);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void XDoesNotBombBelow8Sp()
    {
        var game = Stage();
        Play.Press(B, 40);
        game.sp = 7;
        Play.Run(2, X);
        Assert.Equal(7, game.sp);
        Assert.False(Control.isbomb);
    }
}
