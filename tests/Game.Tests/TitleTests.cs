/*
 * Tests drive the title scene tick by tick with scripted key presses, then check which objects are
 * active, which texts are shown and what the SendDataObject has recorded. Intro and ToCharacter
 * are shared opening sequences that put the scene at a known menu before each test goes on. Every
 * test starts from Load(0), so state is rebuilt and never carried between tests. Most tests end by
 * checking that Host.Errors is empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The title scene; its badge screen's Z is in StageTests. Keys are read from tick 120; a screen change takes 60 ticks.
public class TitleTests
{
    /// <summary>
    /// Change is the 60-tick screen change plus a 10-tick margin, so the assertions after a Press
    /// run on a finished screen.
    /// </summary>
    const int Change = 70;

    /// <summary>
    /// The LoadingGame object doubles as the holder of the Playerselecttext read in
    /// CharacterShowsReimuOrMarisa.
    /// </summary>
    static LoadingGame Title => Named("LoadingGame").GetComponent<LoadingGame>();
    static SendDataObject Sent => GameObject.Find("SendDataObject").GetComponent<SendDataObject>();
    /// <summary>
    /// Takes the first main-menu button whose sprite red channel is exactly 1; if none is lit it
    /// returns -1.
    /// </summary>
    static int Highlighted() =>
        Array.FindIndex(Title.buttonarray3d, b => b.GetComponent<SpriteRenderer>().color.r == 1);

    static void Intro()
    {
        Load(0);
        // After 119 ticks the next input falls on tick 120, the first tick that reads keys.
        Run(119);
    }

    // Story mode on Easy, up to the character screen.
    static void ToCharacter()
    {
        Intro();
        // Main-menu entry 0 opens the difficulty list, and one Down picks the entry stored as rank
        // 1.
        Press(KeyCode.Z, Change);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Z, Change);
    }

    [Fact]
    public void IntroThenMainMenuWrapsOverFourEntries()
    {
        Load(0);
        Run(59);
        Assert.True(Named("loading_r1").activeSelf);
        // Ticks 59 to 70 span the point where the loading image turns off.
        Run(11);
        Assert.False(Named("loading_r1").activeSelf);
        Assert.Equal(0.5f, Named("frame").GetComponent<Image>().color.a, 3);
        Run(49);
        Assert.StartsWith("开始故事模式", Shown("info"));
        Assert.Equal(0, Highlighted());
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Assert.Equal(2, Highlighted());
        Assert.Equal("按右上角退出", Shown("info"));
        // Four Downs from entry 0 wrap back to 0, and one Up from 0 wraps to 3.
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Assert.Equal(0, Highlighted());
        Press(KeyCode.UpArrow);
        Assert.Equal(3, Highlighted());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TutorialTurnsFourPagesAndXReturns()
    {
        Intro();
        Press(KeyCode.DownArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Z);
        Assert.Contains("【背景故事】", Shown("tutorialinfo"));
        Press(KeyCode.RightArrow);
        Assert.Contains("残机", Shown("tutorialinfo"));
        // Two Lefts from page 1 pass page 0 and wrap around to the last page.
        Press(KeyCode.LeftArrow);
        Press(KeyCode.LeftArrow);
        Assert.Contains("【操作设定】", Shown("tutorialinfo"));
        Press(KeyCode.X);
        Assert.Null(Shown("tutorialinfo"));
        Assert.Equal("按右上角退出", Shown("info"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DifficultyTakesEasyOrNormalOnlyAndXGoesBack()
    {
        Intro();
        Press(KeyCode.Z, Change);
        Assert.True(Named("buttonrank3d_1").activeSelf);
        Press(KeyCode.X, Change);
        Assert.False(Named("buttonrank3d_1").activeSelf);
        Press(KeyCode.DownArrow);
        Assert.Equal(1, Highlighted());
        Press(KeyCode.UpArrow);
        Press(KeyCode.Z, Change);
        // Z on the difficulty list's default entry does nothing: the list stays up and no
        // character text appears.
        Press(KeyCode.Z, Change);
        Assert.True(Named("buttonrank3d_1").activeSelf);
        Assert.Null(Shown("fumoname"));
        Press(KeyCode.UpArrow);
        Press(KeyCode.Z, Change);
        // Up from the default entry selects rank 3.
        Assert.Equal(3, Sent.rank);
        Assert.StartsWith("Hakurei Reimu", Shown("fumoname"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ScreensChangeWhenASlowFrameSkipsTheirTimedTicks()
    {
        Intro();
        // Z is held for a single tick, then 59 more bring the change to tick 60; the slow frame
        // and 10 further ticks make 72 in all.
        Run(1, KeyCode.Z);
        Run(59);
        SlowFrame(2);                               // ticks 60 and 61 of the change in one frame
        Run(10);
        Assert.True(Named("buttonrank3d_1").activeSelf);
        Press(KeyCode.UpArrow);
        Run(1, KeyCode.Z);
        Run(29);
        // 1 + 29 + 2 + 40 ticks also reach 72, past the 70 of Change.
        SlowFrame(2);                               // ticks 30 and 31: the character's texts appear
        Run(40);
        Assert.Equal(3, Sent.rank);
        Assert.StartsWith("Hakurei Reimu", Shown("fumoname"));
    }

    [Fact]
    public void CharacterShowsReimuOrMarisa()
    {
        ToCharacter();
        Assert.Equal(1, Sent.rank);
        var text = Named("LoadingGame").GetComponent<Playerselecttext>();
        // The name box shows the first name string with each newline turned into " / ".
        Assert.Equal(text.fumoname[0].Replace("\n", " / "), Shown("fumoname"));
        Assert.StartsWith("异变前似乎被称作是【博丽灵梦】的巫女", Shown("fumoinfo"));
        Press(KeyCode.DownArrow);
        Assert.Equal("Kirisame Marisa / 雾雨 魔理沙", Shown("fumoname"));
        Assert.Equal(1, Sent.playerno);
        Press(KeyCode.UpArrow);
        Assert.StartsWith("Hakurei Reimu", Shown("fumoname"));
        // X on the character screen steps back to the difficulty list, not to the main menu.
        Press(KeyCode.X, Change);
        Assert.Null(Shown("fumoname"));
        Assert.True(Named("buttonrank3d_1").activeSelf);
        Press(KeyCode.Z, Change);
        Assert.StartsWith("Hakurei Reimu", Shown("fumoname"));
        Press(KeyCode.Z, Change);
        Assert.StartsWith("【乐园的巫女】", Shown("badgeinfo"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void BadgeDownCyclesFourBadges()
    {
        ToCharacter();
        Press(KeyCode.Z, Change);
        Assert.StartsWith("【乐园的巫女】", Shown("badgeinfo"));
        // Each Down is followed by 16 ticks; four of them wrap from badge 3 back to badge 0.
        Press(KeyCode.DownArrow, 16);
        Assert.StartsWith("（未完全启用）【普通的魔法使】", Shown("badgeinfo"));
        Assert.Equal(1, Sent.badgeno);
        Press(KeyCode.DownArrow, 16);
        Press(KeyCode.DownArrow, 16);
        Assert.StartsWith("【未启用】测试", Shown("badgeinfo"));
        Press(KeyCode.DownArrow, 16);
        Assert.StartsWith("【乐园的巫女】", Shown("badgeinfo"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PracticePicksStageAndSection()
    {
        Intro();
        Press(KeyCode.DownArrow);
        // Entry 1 goes through the same difficulty list, and the later Z sets practice mode.
        Press(KeyCode.Z, Change);
        Press(KeyCode.DownArrow);
        Press(KeyCode.Z);
        Assert.True(Sent.practice);
        Assert.Equal("STAGE 1", Shown("select1"));
        Assert.Equal("道中 / 前半阶段", Shown("select2"));
        Press(KeyCode.RightArrow);
        Assert.Equal("STAGE 2", Shown("select1"));
        // Stage 2 only shows the text "wait" in its section box.
        Assert.Equal("wait", Shown("select2"));
        Press(KeyCode.LeftArrow);
        Press(KeyCode.DownArrow);
        Press(KeyCode.RightArrow);
        Assert.Equal("琪露诺 / 道中通常攻击1", Shown("select2"));
        Press(KeyCode.LeftArrow);
        Press(KeyCode.LeftArrow);
        Assert.Equal("雪符 / 「Speed Up Cirno Rush!」", Shown("select2"));
        // The stage and section shown end up as practicestage 1 and practiceslice 8.
        Assert.Equal((1, 8), (Sent.practicestage, Sent.practiceslice));
        // Confirming a section leaves the stage select and opens the character screen.
        Press(KeyCode.Z, Change);
        Assert.Null(Shown("select1"));
        Assert.StartsWith("Hakurei Reimu", Shown("fumoname"));
        Assert.Empty(Host.Errors);
    }
}
