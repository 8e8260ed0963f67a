/*
 * Drives the level select screen through its commands, touches and frames, and checks what it
 * reads from and writes to the static RamboState. Each test sets the progress arrays, mode and
 * flags first, because Open builds the screen and runs a frame that reads them. Later input goes
 * through Call and Click. Another Frame is needed wherever Update must copy the slider selections
 * into the static stateIndex and mapIndex. The results checked are region locks, stage sprites,
 * loaded scenes and the console text that World captures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelSelectTests : World
{
    // Builds the level select with the finger at (x, y) and runs its first frame.
    static ChooseMapButtonScripts Open(float x = 300, float y = 200)
    {
        Screens.Build("choosemap");
        Engine.SetTouch(x, y);
        Engine.Frame(0.02f);
        return Find<ChooseMapButtonScripts>("ChooseMap");
    }

    /// <summary>
    /// Dispatches the named command several times in a row, so a test can press a browse button
    /// past its end stop.
    /// </summary>
    static void Call(string method, int times = 1)
    {
        for (int i = 0; i < times; i++)
            Commands.Dispatch(method);
    }

    /// <summary>
    /// An entry is true while that region's lock object is active, that is, still locked; the order
    /// is lockmap2 through lockmap5.
    /// </summary>
    static bool[] RegionLocks(ChooseMapButtonScripts screen)
    {
        return new[] { screen.lockmap2, screen.lockmap3, screen.lockmap4, screen.lockmap5 }.Select(l => l.activeSelf).ToArray();
    }

    [Fact]
    public void OpeningShowsTheModeAndUnlocksRegionsWhoseLastStageIsPlayed()
    {
        RamboState.mode = 2;
        // Stage index 19 is the last of the second block of ten; with mode 2 only state_level2
        // counts, so below only lockmap3 is hidden.
        RamboState.state_level2[19] = 1;
        Screens.Build("choosemap");
        // Without SetTouch the first frame runs with no finger on the screen, unlike Open.
        Engine.Frame(0.02f); // no finger down
        ChooseMapButtonScripts screen = Find<ChooseMapButtonScripts>("ChooseMap");
        Assert.Equal("MEDIUM", Find<dfLabel>("Textmode").Text);
        Assert.Equal(new[] { true, false, true, true }, RegionLocks(screen));
        // The analytics line is read from the console text that World redirects into output.
        Assert.Contains("Analytics: screen Screen ChooooseMap", output.ToString());
    }

    [Theory]
    [InlineData(1, "EASY")]
    [InlineData(2, "MEDIUM")]
    [InlineData(3, "NIGHTMARE")]
    public void EachModeReadsItsOwnProgress(int mode, string label)
    {
        RamboState.mode = mode;
        int[][] progress = { RamboState.state_level1, RamboState.state_level2, RamboState.state_level3 };
        // The current mode gets index 29, the last stage of the third block, which hides lockmap4;
        // the other modes get index 9, which would hide lockmap2 if the screen read the wrong
        // array.
        for (int m = 1; m <= 3; m++)
            progress[m - 1][m == mode ? 29 : 9] = 1;
        ChooseMapButtonScripts screen = Open();
        Assert.Equal(label, Find<dfLabel>("Textmode").Text);
        Assert.Equal(new[] { true, true, false, true }, RegionLocks(screen));
    }

    [Fact]
    public void ContinueOpensTheStagePanelOnTheNextStage()
    {
        RamboState.mode = 1;
        RamboState.check_continue_map = true;
        RamboState.level = 15;
        // Stages 10 to 13 of the second block are played, so the panel is expected to open at
        // slider index 4, the next stage.
        RamboState.state_continue = 1;
        for (int i = 10; i <= 13; i++)
            RamboState.state_level1[i] = 1;
        ChooseMapButtonScripts screen = Open();
        Assert.True(screen.ChooseMapPanel.activeSelf);
        Assert.Equal(4, screen.mapSilde.selectedIndex);
        Assert.Equal("Jungle_1", screen.btn0.BackgroundSprite);
        // The continue flag is expected to be cleared by the screen once it has been used.
        Assert.False(RamboState.check_continue_map);
    }

    [Fact]
    public void BrowsingStopsAtTheEndsAndUpdateCopiesTheSelection()
    {
        ChooseMapButtonScripts screen = Open();
        // Six and eleven presses overshoot the last region (4) and the last stage (9), so both
        // indexes must clamp.
        Call("NextStateClick", 6);
        Call("NextMapClick", 11);
        // The static indexes change only on a frame, when Update copies the slider selections.
        Engine.Frame(0.02f);
        Assert.Equal(4, ChooseMapButtonScripts.stateIndex);
        Assert.Equal(9, ChooseMapButtonScripts.mapIndex);
        Call("PrevMapClick", 11);
        Assert.Equal(0, screen.mapSilde.selectedIndex);
    }

    [Theory]
    [InlineData(0, "0")]
    [InlineData(123, "123")]
    [InlineData(1234, "1,234")]
    [InlineData(123456, "123,456")]
    [InlineData(1234567, "1,234,567")]
    public void MoneyIsShownWithACommaEveryThreeDigits(int dola, string shown)
    {
        RamboState.dola = dola;
        Open();
        Assert.Equal(shown, Find<dfLabel>("Money").Text);
    }

    [Fact]
    public void ChoosingARegionOpensItsStagesAtThePlayedCount()
    {
        RamboState.mode = 1;
        RamboState.state_continue = 3;
        RamboState.state_level1[0] = RamboState.state_level1[1] = RamboState.state_level1[2] = 1;
        // A finger at (275, 158) counts as inside the panel; the next test moves it one pixel
        // left, which falls outside.
        ChooseMapButtonScripts screen = Open(275, 158);
        Call("ChooseStateButtonClick");
        Assert.True(screen.ChooseMapPanel.activeSelf);
        Assert.False(screen.ChooseStatePanel.activeSelf);
        // After the choice state_continue is 0, and its stage buttons run in reverse: btn0 shows
        // City_10 and btn9 shows City_1.
        Assert.Equal("City_10", screen.btn0.BackgroundSprite);
        Assert.Equal("City_1", screen.btn9.BackgroundSprite);
        Assert.Equal(0, RamboState.state_continue);
        // The slider opens at 3 because stages 0 to 2 of mode 1 are played.
        Assert.Equal(3, screen.mapSilde.selectedIndex);
    }

    [Fact]
    public void ATouchOutsideThePanelChoosesNothing()
    {
        RamboState.state_continue = 3;
        ChooseMapButtonScripts screen = Open(274, 158);
        Call("ChooseStateButtonClick");
        Call("ChooseMapButtonClick");
        Assert.False(screen.ChooseMapPanel.activeSelf);
        Assert.Equal(3, RamboState.state_continue);
        // A null loaded level name means no scene load was asked for.
        Assert.Null(Application.loadedLevelName);
    }

    [Fact]
    public void ChoosingAStageSetsTheLevelAndLoadsIt()
    {
        RamboState.check_huongdan = 1;
        Open();
        Call("NextStateClick", 2);
        Engine.Frame(0.02f);
        Call("ChooseStateButtonClick");
        Call("NextMapClick", 2);
        Engine.Frame(0.02f);
        Call("ChooseMapButtonClick");
        // Worked value: region 2 and stage 2 give 2 * 10 + 2 + 1 = 23.
        Assert.Equal(23, RamboState.level);
        Assert.Equal("Loading", Application.loadedLevelName);

        RamboState.check_huongdan = 0;
        // With check_huongdan cleared, the same click is expected to set level 1 instead.
        Call("ChooseMapButtonClick");
        Assert.Equal(1, RamboState.level);
    }

    [Theory]
    [InlineData(0, 0, "Story", 1)]
    [InlineData(1, 0, "Story", 2)]
    [InlineData(2, 0, "Story", 3)]
    [InlineData(3, 0, "Story", 4)]
    [InlineData(4, 0, "Loading", 0)]
    [InlineData(1, 5, "Loading", 0)]
    public void FirstStagesOfTheFirstFourRegionsGoThroughTheStory(int region, int stage, string scene, int story)
    {
        RamboState.check_huongdan = 1;
        Open();
        // These are set after Open because frames copy the slider selection into mapIndex; no
        // frame runs between here and the click.
        RamboState.state_continue = region;
        ChooseMapButtonScripts.mapIndex = stage;
        Call("ChooseMapButtonClick");
        Assert.Equal(scene, Application.loadedLevelName);
        // Stage 0 of regions 0 to 3 loads Story and sets check_story to region + 1; region 4, or
        // any later stage, loads Loading and leaves check_story at 0.
        Assert.Equal(story, RamboState.check_story);
    }

    [Fact]
    public void BackShowsTheRegionsWithEveryStageLockReset()
    {
        RamboState.mode = 1;
        RamboState.state_level1[0] = RamboState.state_level1[1] = 1;
        ChooseMapButtonScripts screen = Open();
        Call("ChooseStateButtonClick");
        // This lock is moved and hidden so the check below proves that Back restores every lock's
        // position.
        screen.lock4.SetActive(false);
        screen.lock4.transform.localPosition = new Vector3(5, 5, 5);
        Call("BackMapClick");
        Assert.True(screen.ChooseStatePanel.activeSelf);
        Assert.False(screen.ChooseMapPanel.activeSelf);
        for (int i = 1; i <= 9; i++)
            Assert.Equal(new Vector3(-0.4895f, 0.4083f, 0), GameObject.Find("lock" + i).transform.localPosition);
        Call("ChooseStateButtonClick");
        // Choosing the region again lands on 2, the count of played stages 0 and 1.
        Assert.Equal(2, screen.mapSilde.selectedIndex);

        Call("BackStateButtonClick");
        Assert.Equal("Mode", Application.loadedLevelName);
        Open();
        // The Escape key is read during a frame, so Mode loads on the frame after the press.
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame(0.02f);
        Assert.Equal("Mode", Application.loadedLevelName);
    }

    [Fact]
    public void AnUnlockIsBoughtOnlyWhenTheStoreAnswersPaid()
    {
        RamboState.mode = 3;
        ChooseMapButtonScripts screen = Open();
        Click("Lockmap2");
        Assert.Contains("Store: purchase of unlockmap asked", output.ToString());
        Assert.True(RamboState.check_start_inapp);
        Assert.Equal(0, OpenIABTest.time);
        // After one 0.5 s frame the store flag is down, OpenIABTest.time reads 0.5 and an unpaid
        // answer leaves lockmapvip at 0.
        Engine.Frame(0.5f);
        Assert.False(RamboState.check_start_inapp);
        Assert.Equal(0, RamboState.lockmapvip);
        Assert.Equal(0.5f, OpenIABTest.time);

        // Once the fake store answers paid, a second purchase and a frame set lockmapvip to 1; a
        // freshly built screen then shows no region locked.
        OnePF.OpenIAB.answersPaid = true;
        Click("Lockmap2");
        Engine.Frame(0.02f);
        Assert.Equal(1, RamboState.lockmapvip);
        Assert.Equal(new[] { false, false, false, false }, RegionLocks(Open()));
    }

    [Fact]
    public void AddCoinShowsTheStoreAndAchievementOpensTheShopAtThePlayedStage()
    {
        RamboState.check_huongdan = 1;
        RamboState.mode = 1;
        for (int i = 10; i <= 13; i++)
            RamboState.state_level1[i] = 1;
        Open();
        Call("AddCoinButtonClick");
        // The store panel is expected to sit at its tween's end value right after the click.
        Assert.Equal(Find<dfTweenVector3>("IAB_dola").EndValue, Find<dfPanel>("IAB_dola").RelativePosition);
        Call("NextStateClick");
        Engine.Frame(0.02f);
        Call("ChooseStateButtonClick");
        Call("AchievementOnClick");
        // Region 1 with stages 10 to 13 played gives 1 * 10 + 4 + 1 = 15, the same formula used
        // when a stage is chosen.
        Assert.Equal(15, RamboState.level);
        Assert.Equal("Shop", Application.loadedLevelName);
    }
}
