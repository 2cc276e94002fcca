/*
 * Checks how the save string under missions_levels, a mission number and a level number joined by
 * an underscore, decides which mission and level locks the menu shows, and how finishing a level
 * rewrites it. Each test writes the save before calling Menu, then drives screens through Play and
 * inspects the scene through Shown, Logged and TextOf.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void MissionScreenOpensMissionsUpToTheSavedOne()
    {
        // With saved mission 1, Mission1Lock and Mission2Lock are hidden while Mission3Lock and
        // Mission4Lock stay shown.
        PlayerPrefs.SetString("missions_levels", "1_0");
        Menu();
        Play("MainMenu Play");
        Assert.True(Logged("MissionSelectionScreen"));
        Assert.False(Shown("Mission1Lock") || Shown("Mission2Lock"));
        Assert.True(Shown("Mission3Lock") && Shown("Mission4Lock"));

        Play("MissionsScreen SelectedMission 1");
        Assert.Equal(1, GameControllerMainMenu.Instance.selectedMissionNo);
        Assert.True(Shown("LevelsScreen"));
    }

    [Fact]
    public void SaveCountingEveryMissionOpensThemAll()
    {
        // Saved mission 4 must open all four missions without any exception text being printed.
        PlayerPrefs.SetString("missions_levels", "4_0");
        Menu();
        Play("MainMenu Play");
        Assert.DoesNotContain("Exception", Printed());
        Assert.False(Shown("Mission1Lock") || Shown("Mission2Lock") || Shown("Mission3Lock") || Shown("Mission4Lock"));
    }

    [Fact]
    public void LevelScreenOpensUnlockedLevelsAndLoadsTheChosenOne()
    {
        // Saved level 2 in mission 0 shows circles for levels 1 and 2 and a lock from level 3 on.
        PlayerPrefs.SetString("missions_levels", "0_2");
        Menu();
        Play("MainMenu Play", "MissionsScreen SelectedMission 0");
        Assert.True(Logged("LevelSelectionScreen"));
        Assert.True(Shown("Level1Circle") && Shown("Level2Circle") && Shown("Level3Lock"));
        Assert.False(Shown("Level1Lock") || Shown("Level2Lock") || Shown("Level3Circle"));

        Play("LevelsScreen SelectedLevel 2");
        Assert.Equal("2", TextOf("LevelNumber"));
        // The result is ignored, so the ads message is checked on a read taken after LoadLevel.
        Printed();
        Play("LevelsScreen LoadLevel");
        Assert.True(Logged("GamePlayLoaded_2"));
        Assert.Contains("Unity Ads: no ad ready", Printed());
        Assert.True(Shown("GameCanvas"));
        // Assert.Same requires the very LevelMeta instance on the Level2 object, not an equal one.
        Assert.Same(GameObject.Find("Level2").GetComponent<LevelMeta>(), GameController.instance.levelMeta);
    }

    [Fact]
    public void LevelLocksAreArmedAgainWhenTheScreenCloses()
    {
        PlayerPrefs.SetString("missions_levels", "0_2");
        Menu();
        Play("MainMenu Play", "MissionsScreen SelectedMission 0");
        // The first child of Level2 serves as its lock: inactive while the screen is open, active
        // again after Back.
        var lockOfLevel2 = GameObject.Find("Level2").transform.GetChild(0).gameObject;
        Assert.False(lockOfLevel2.activeSelf);
        Play("LevelsScreen Back");
        Assert.True(lockOfLevel2.activeSelf);
    }

    [Fact]
    public void FreshSaveOpensLevelOneOnly()
    {
        Menu();
        Assert.Equal(0, GameControllerMainMenu.Instance.CurrentUnlockMission());
        Play("MainMenu Play", "MissionsScreen SelectedMission 0");
        Assert.True(Shown("Level1Circle") && Shown("Level2Lock"));
        Assert.False(Shown("Level1Lock") || Shown("Level2Circle"));
    }

    [Fact]
    public void FinishingLevelFifteenOpensTheNextMission()
    {
        PlayerPrefs.SetString("missions_levels", "0_15");
        Menu();
        // Finishing level 15 turns 0_15 into 1_0, so mission 2 opens and mission 0 then reports 30
        // levels.
        Play("MenuController selectedLevel 15", "MenuController UnlockLevel", "MainMenu Play");
        Assert.False(Shown("Mission2Lock"));
        Play("MissionsScreen SelectedMission 0");
        Assert.Equal(30, GameControllerMainMenu.Instance.GetCurrentUnlockLevels());
        Assert.False(Shown("Level3Lock"));
    }

    /// <summary>
    /// Finishing level 1 from 0_0 gives 0_2, finishing the saved level raises it by one, and level
    /// 15 moves on to the next mission at level 0. A lower level, an earlier mission, or mission 3
    /// at level 15 leaves the save unchanged.
    /// </summary>
    [Theory]
    [InlineData("0_0", 0, 1, "0_2")]
    [InlineData("0_3", 0, 2, "0_3")]
    [InlineData("0_3", 0, 3, "0_4")]
    [InlineData("1_3", 0, 3, "1_3")]
    [InlineData("0_15", 0, 15, "1_0")]
    [InlineData("3_15", 3, 15, "3_15")]
    public void OnlyTheHighestLevelOfTheCurrentMissionAdvances(string saved, int mission, int level, string expected)
    {
        PlayerPrefs.SetString("missions_levels", saved);
        Menu();
        var controller = GameControllerMainMenu.Instance;
        controller.selectedMissionNo = mission;
        controller.selectedLevel = level;
        controller.UnlockLevel();
        Assert.Equal(expected, PlayerPrefs.GetString("missions_levels"));
    }

    [Fact]
    public void EarlierMissionsReportThirtyLevels()
    {
        // A mission before the saved one reports 30 levels, while the saved mission reports its
        // saved level.
        PlayerPrefs.SetString("missions_levels", "2_4");
        Menu();
        var controller = GameControllerMainMenu.Instance;
        controller.selectedMissionNo = 1;
        Assert.Equal(30, controller.GetCurrentUnlockLevels());
        controller.selectedMissionNo = 2;
        Assert.Equal(4, controller.GetCurrentUnlockLevels());
    }
}
