// The midboss and the boss, the pause and the manual's keys.
using System;
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

public class BossTests
{
    static bossObjectinfo Boss => GameObject.Find("BossObject").GetComponent<bossObjectinfo>();
    static Score_Control Score => GameObject.Find("EventSystem").GetComponent<Score_Control>();
    static string Time(bossObjectinfo boss) => boss.bosshpmod10.sprite.name + boss.bosshpmod1.sprite.name;

    // Runs frames with the keys held until `done`, at most `max` frames.
    static void Until(Func<bool> done, int max, params KeyCode[] keys)
    {
        for (int i = 0; i < max && !done(); i++)
            Run(1, keys);
        Assert.True(done());
    }

    [Theory]
    [InlineData(3)]
    [InlineData(1)]
    public void TheMidbossEntersAndLosesANonspellAndASpellCard(int rank)
    {
        var game = Stage(rank);
        game.slice = 6;                                 // past the waves: the midboss is called at tick 10
        game.stfcount = 0;
        Run(42);                                        // entry; the hp bar fills over 30 ticks
        var boss = Boss;
        Assert.Equal(rank == 3 ? 1 : 3, boss.activeway);
        Assert.Equal("Cirno", Shown("bossname"));
        Assert.Equal(1f, boss.bosshp.fillAmount, 3);
        Assert.Equal("39", Time(boss));                 // 2400 ticks

        Run(12, RightArrow);                            // under the boss
        Press(O, 0);                                    // the strong shot
        Run(30, Z);
        Assert.True(Score.totalscore > 0);              // 10 a hit
        Assert.InRange(boss.bosshp.fillAmount, 0.1f, 0.99f);
        Assert.Equal((float)boss.hp / boss.fullhp, boss.bosshp.fillAmount, 2);
        Until(() => boss.spellcard == 2, 200, Z);       // the nonspell ends on hp, long before its time
        Until(() => boss.spellcard == 3, 70);           // the 60-tick gap, then the spell card
        Assert.Equal("冻符「Dry Ice」", Shown("spellcardname"));
        Run(1, Z);
        Assert.Equal("19", Time(boss));
        Assert.Contains("Bonus  999900", boss.spellcardinfo.text);

        long before = Score.totalscore;
        Until(() => boss.spellcard == 4, 200, Z);
        Assert.True(Score.totalscore - before > 990000); // the spell bonus, captured
        Run(2);
        Assert.Null(Shown("bossname"));                 // the midboss leaves
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheBossMovesStraightToAPointRightBelowIt()
    {
        Stage();
        Press(B, 32);                                   // the boss talks and stands still
        var boss = Boss;
        Vector2 below = (Vector2)boss.transform.position + new Vector2(0, -1);
        boss.movingboss(below, true, 0.1f);             // as the patterns move it between points
        Run(15);
        Assert.Equal(below, (Vector2)boss.transform.position);

        var game = Stage();
        Named("ES_Point6").transform.position = new Vector3(0, 6.5f, 0);   // the midboss enters above point 8
        game.slice = 6;
        game.stfcount = 0;
        Run(60);
        Assert.Equal(0, Boss.transform.position.x, 3);
        Assert.InRange(Boss.transform.position.y, 2.5f, 5f);               // gliding down to it
    }

    [Fact]
    public void TheBossTalksFightsFourPhasesThenTheStageEnds()
    {
        var game = Stage();
        Press(B, 32);                                   // the boss enters and starts talking
        var boss = Boss;
        Assert.Equal("抢走我的BADGE的人，就是你吗？", Shown("bosstalkingtext"));
        Press(Z, 1);                                    // Z: the next line, and no shot
        Assert.Equal("BADGE？ 是说这些妖精们掉下来的", Shown("bosstalkingtext"));
        Assert.Empty(Live("playerbullet"));
        Run(30, LeftControl);                           // one line every 15 ticks
        Assert.Equal("只要把它们冻成一串", Shown("bosstalkingtext"));
        for (int line = 4; line < 15; line++)
            Press(Z, 1);
        Assert.Null(Shown("bosstalkingtext"));          // the fight starts
        Assert.True(game.canshoot);
        Assert.Equal(1, boss.spellcard);

        Press(O, 0);
        Until(() => boss.spellcard == 3, 400, Z);
        Assert.Equal("「Cirno的完美算数教室」", Shown("spellcardname"));
        Until(() => boss.spellcard == 7, 400, Z);
        Assert.Equal("雪符「Speed Up Cirno Rush!」", Shown("spellcardname"));
        Until(() => boss.spellcard == 8, 400, Z);
        Until(() => Shown("bosstalkingtext") != null, 70);
        Assert.Equal("笨蛋变大了反而更好当靶子了呢", Shown("bosstalkingtext"));
        Press(Z, 1);
        Assert.Equal((2, 0), (game.stage, game.slice));  // nextstage
        Assert.Null(Shown("bosstalkingtext"));
        Run(60);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EscapePausesOTogglesTheStrongShotJKLSetTheSpeedBJumpsToTheBoss()
    {
        var game = Stage();
        Press(Escape, 1);
        int tick = game.fcount;
        float x = GameObject.Find("player").transform.position.x;
        Run(30, RightArrow);
        Assert.Equal(tick, game.fcount);                // paused: no tick, no move
        Assert.Equal(x, GameObject.Find("player").transform.position.x);
        Press(Escape, 2);
        Assert.True(game.fcount > tick);

        Press(O, 0);
        Run(4, Z);
        Assert.Contains(Live("playerbullet"), b => b.GetComponent<player_bul>().power == 1500);

        Press(J, 0);
        tick = game.fcount;
        Run(6);
        Assert.Equal(tick + 60, game.fcount);
        Press(L, 0);
        tick = game.fcount;
        Run(10);
        Assert.Equal(tick + 3, game.fcount);
        Press(K, 0);
        tick = game.fcount;
        Run(6);
        Assert.Equal(tick + 6, game.fcount);

        Press(B, 32);
        Assert.Equal(11, game.slice);
        Assert.Equal("Cirno", Shown("bossname"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BInPracticeOpensTheBossFirstPhaseAndIsIgnoredDuringTheBoss()
    {
        var boss = PracticeTests.PracticeFromTitle(1);
        var game = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        Press(B, 120);
        Assert.Equal((11, 1), (game.slice, boss.spellcard));
        Assert.NotEmpty(Live("bullet"));                // the boss fires

        int tick = game.stfcount;
        Press(B, 30);                                   // no second call of the boss
        Assert.Equal(tick + 31, game.stfcount);
        Assert.Equal(1, boss.spellcard);
        Assert.True(game.canshoot);
        Assert.Empty(Host.Errors);
    }
}
