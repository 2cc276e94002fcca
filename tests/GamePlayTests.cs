/*
 * Plays levels of mission 0 through typed commands and checks their setup, how kills and pickups
 * count toward goals, when the complete and fail panels appear, and how pause behaves. Delays are
 * checked on both sides by splitting the waits.
 */
using Greyman;
using UnityEngine;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// GameController.instance is read anew on each use, so after a replay this gives the new
    /// controller.
    /// </summary>
    static GameController Controller
    {
        get { return GameController.instance; }
    }

    static WeaponBehavior Slot(int index)
    {
        return Controller.playerWeapons.weaponOrder[index].GetComponent<WeaponBehavior>();
    }

    [Fact]
    public void LevelStartsWithItsStoreItemsGunPositionAndDescription()
    {
        Menu();
        Play("MainMenu Play", "MissionsScreen SelectedMission 0", "LevelsScreen SelectedLevel 1", "LevelsScreen LoadLevel", "wait 0.2");
        Assert.True(Shown("Level1") && !Shown("Level2"));
        Assert.True(Slot(3).haveWeapon);
        Assert.Equal(2, Slot(10).ammo);
        Assert.Equal("Weapon0Image", Controller.uiController.weaponImage.sprite.name);
        Assert.StartsWith("Kill 3 enemies", TextOf("Description"));
        Assert.Equal("GamePlayMusic", Object.FindObjectOfType<SoundController>().bgMusicSource.clip.name);

        // The close button is still hidden 1.2 s after the load and shows by 2.2 s, the wait Level
        // uses before closing the description.
        Play("wait 1");
        Assert.Equal(2, Controller.playerWeapons.currentWeapon);
        Assert.Equal(20, Controller.fpsPlayer.transform.position.z);
        Assert.False(Shown("CloseButton"));

        Play("wait 1");
        Assert.True(Shown("CloseButton"));
        Play("LevelDescription ClosePanel");
        Assert.True(Shown("GamePlayPanel"));
        Assert.Equal("30", TextOf("Ammo"));
        Assert.True(Object.FindObjectOfType<SoundController>().bgMusicSource.isPlaying);
    }

    [Fact]
    public void PointToPointLevelMovesThePlayerAndKeepsThePanelHidden()
    {
        Level(3);
        Play("wait 1");
        Assert.Equal(30, Controller.fpsPlayer.transform.position.z);
        Assert.False(Shown("GamePlayPanel"));
    }

    [Fact]
    public void MeetingEveryGoalCompletesTheLevel()
    {
        Level(1);
        // With the flags false and true, the kill counts as one gun kill and one head shot, each
        // at 1/1, and plays the head-shot effect.
        Play("GameController EnemyDied Level1Enemy1 false true");
        Assert.True(Shown("HeadShotEffect"));
        Assert.Equal("1/3", TextOf("EnemiesCount"));
        Assert.Equal("1/1", TextOf("HeadShotsCount"));
        Assert.Equal("1/1", TextOf("GunKillsCount"));
        Play("wait 0.5");
        // Half a second later the panel's scale lies strictly between 0 and 1, so the panel is
        // mid-animation.
        float scale = Get<Transform>("HeadShotsPanel").localScale.x;
        Assert.True(scale > 0 && scale < 1);

        // The complete panel comes 2 s after the last kill: at 1.9 s nothing is showing, and 0.1 s
        // later it is.
        Play("GameController EnemyDied Level1Enemy2 true false", "GameController EnemyDied Level1Enemy3 false false", "wait 1.9");
        Assert.False(Shown("HeadShotsPanel") || Shown("GrenadeKillsPanel") || Shown("LevelCompletePanel"));

        Play("wait 0.1");
        // Cash began at 0 after DeleteAll, so it equals the total bonus: 100 task plus 50 level
        // gives 150.
        Assert.Equal("100", TextOf("TaskBonus"));
        Assert.Equal("50", TextOf("LevelBonus"));
        Assert.Equal("150", TextOf("TotalBonus"));
        Assert.True(Logged("LevelCompleted_1"));
        Assert.Equal(150, PlayerPrefs.GetInt("Cash"));
        Assert.Equal("0_2", PlayerPrefs.GetString("missions_levels"));
    }

    [Fact]
    public void HeadShotsCountOnlyWhenTheGoalIsOn()
    {
        Level(3);
        Play("GameController EnemyDied Level3Enemy1 false true");
        Assert.True(Shown("HeadShotEffect"));
        // Level 3 has no head-shot goal, so the effect still plays but the count stays 0.
        Assert.Equal(0, Controller.headShotCount);
    }

    [Fact]
    public void EachGoalCountsOnce()
    {
        Level(1);
        Play("GameController EnemyDied Level1Enemy1 false true", "GameController EnemyDied Level1Enemy2 false true");
        // The first kill meets the head-shot and gun-kill goals, making 2. The second kill would
        // meet them again but adds nothing.
        Assert.Equal(2, Controller.taskAchieved);
    }

    [Fact]
    public void AMissedGoalFailsTheLevel()
    {
        Level(1);
        // Unlike the winning run, no kill here sets the first flag. A goal is left unmet, so the
        // fail panel shows, and reading progress returns the fallback 0_0.
        Play("GameController EnemyDied Level1Enemy1 false true", "GameController EnemyDied Level1Enemy2 false false", "GameController EnemyDied Level1Enemy3 false false", "wait 2.1");
        Assert.True(Shown("FailPanel"));
        Assert.False(Shown("LevelCompletePanel"));
        Assert.Equal("0_0", PlayerPrefs.GetString("missions_levels", "0_0"));
    }

    [Fact]
    public void NothingCountsAfterTheLevelStopped()
    {
        Level(1);
        // Failing first makes the kills that would have completed the level count for nothing.
        Play("GameController LevelFail", "GameController EnemyDied Level1Enemy1 false true", "GameController EnemyDied Level1Enemy2 true false", "GameController EnemyDied Level1Enemy3 false false", "wait 2.1");
        Assert.Equal(0, Controller.taskAchieved);
        Assert.False(Shown("LevelCompletePanel"));
    }

    [Fact]
    public void TasksFollowOneAnotherToTheEnd()
    {
        Level(2);
        Assert.Equal("Find 0/3 kinfes.", TextOf("TaskText"));
        // Both ways of reporting a found knife count, bringing the task to 2 of 3, and the pistol
        // task has not yet appeared.
        Play("Knife1 TaskCompleted", "Knife2 IsCompleteThisTask true");
        Assert.Equal("Find 2/3 kinfes.", TextOf("TaskText"));
        Assert.False(Shown("Pistols"));

        Play("Knife3 TaskCompleted", "wait 2.1");
        Assert.False(Shown("Knives"));
        Assert.Equal("Get a pistol.", TextOf("TaskText"));

        Play("Pistol TaskCompleted", "wait 2");
        Assert.True(Shown("LevelCompletePanel"));
        Assert.Equal("0_0", PlayerPrefs.GetString("missions_levels", "0_0"));
    }

    [Fact]
    public void WrongPickupIsIgnored()
    {
        Level(2);
        // A pistol reported while the knife task is active changes neither the task nor its text.
        Play("GameController TaskAccomplished GetAPistol", "wait 0.2");
        Assert.Equal(LevelMeta.TypeOfTask.FindAKnife, Controller.taskToAchieve);
        Assert.Equal("Find 0/3 kinfes.", TextOf("TaskText"));
    }

    [Fact]
    public void PlayerReportsHealthDeathGrenadesAndTargets()
    {
        Level(1);
        Play("GameController UpdatePlayerHealth 75");
        Assert.Equal("75", TextOf("Health"));

        // SetGrenade copies slot 10's ammo into the store's grenade count.
        Slot(10).ammo = 5;
        Play("GameController SetGrenade");
        Assert.Equal(5, Controller.storeScriptable.havetotalGrenadesCount);

        // The indicator stub keys its targets by transform, so adding an enemy fills the
        // dictionary and removing it empties it.
        var indicator = Object.FindObjectOfType<OffScreenIndicator>();
        Play("GameController AddIndicator Level1Enemy1 0");
        Assert.Contains(GameObject.Find("Level1Enemy1").transform, indicator.targets.Keys);
        Play("GameController RemoveIndicator Level1Enemy1");
        Assert.Empty(indicator.targets);

        // The fail panel also waits 2 s: it is absent at 1.9 s and present at 2.0 s.
        Play("GameController LevelFail", "wait 1.9");
        Assert.False(Shown("FailPanel"));
        Play("wait 0.1");
        Assert.True(Shown("FailPanel"));
        Assert.True(Logged("LevelFailed_1"));
    }

    [Fact]
    public void PauseFreezesTimeAndItsButtonsResumeReplayOrGoHome()
    {
        Level(1);
        // Clearing the output first means the next check sees only what pausing printed: it tries
        // a Unity Ads video, and none is ready.
        Printed();
        Play("GameCanvas Pause");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Logged("LevelPaused_1"));
        Assert.Contains("Unity Ads: no ad ready", Printed());

        Play("PausePanel Resume");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Logged("LevelResume_1"));

        // Replay loads the level afresh, so Controller gives a new object and the description
        // shows again.
        var first = Controller;
        Play("GameCanvas Pause", "PausePanel Replay");
        Assert.True(Logged("ReplayPress_1"));
        Assert.NotSame(first, Controller);
        Assert.True(Shown("LevelDescription"));

        Play("GameCanvas Pause", "PausePanel Home");
        Assert.True(Logged("HomePress_1"));
        // Going home tries an AdMob interstitial, which the stub never has, and resets the time
        // scale to 1 even though the game was paused.
        Assert.Contains("AdMob: no interstitial loaded", Printed());
        Assert.True(Shown("MainScreen"));
        Assert.Equal(1, Time.timeScale);
    }
}
