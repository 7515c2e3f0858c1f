/*
 * Drives the title menu by key presses into practice mode and checks that the chosen section
 * starts the stage at the boss or at one of its spell cards. PracticeFromTitle is shared:
 * BossTests calls it too. Each test calls it first, then reads GameLoadingControl and the returned
 * bossObjectinfo.
 */
using UnityEngine;
using Xunit;
using static Play;
using static UnityEngine.KeyCode;

// The practice section chosen on the title starts the stage there.
public class PracticeTests
{
    // Practice, Easy, the given section of stage 1, Reimu, badge 0; then the stage's first ticks.
    internal static bossObjectinfo PracticeFromTitle(int section)
    {
        Load(0);
        Run(119);
        Press(DownArrow);
        Press(Z, 70);
        Press(DownArrow);
        Press(Z);
        Press(DownArrow);
        // Section 1 is where the cursor starts, so section n takes n - 1 right presses; a section
        // of 1 or less presses none.
        for (int i = 1; i < section; i++)
            Press(RightArrow);
        Press(Z, 70);
        Press(Z, 70);
        Run(1, Z);
        Run(90);
        return GameObject.Find("BossObject").GetComponent<bossObjectinfo>();
    }

    [Fact]
    public void SectionFiveOpensTheBossFirstPhaseWithoutDialogue()
    {
        var boss = PracticeFromTitle(5);
        var game = GameObject.Find("EventSystem").GetComponent<GameLoadingControl>();
        Assert.Equal((true, 1, 1, 11), (game.practice, game.rank, game.stage, game.slice));
        Assert.Equal(1, boss.spellcard);
        // Without dialogue, the boss's talk text stays empty.
        Assert.Equal("", boss.bosstalkingtext.text);
        Assert.True(game.canshoot);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SectionsThreeAndEightOpenTheirSpellCards()
    {
        var boss = PracticeFromTitle(8);
        Run(60);
        Assert.Equal(7, boss.spellcard);
        Assert.Equal("雪符「Speed Up Cirno Rush!」", boss.spellcardname.text);

        boss = PracticeFromTitle(3);
        // Section 3 starts at slice 6, the slice that calls the midboss.
        Assert.Equal(6, GameObject.Find("EventSystem").GetComponent<GameLoadingControl>().slice);
        Run(60);
        Assert.Equal(3, boss.spellcard);
        Assert.Contains("Dry Ice", boss.spellcardname.text);
        Assert.Empty(Host.Errors);
    }
}
