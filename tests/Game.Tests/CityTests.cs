/*
 * Checks the city scene: the saved car and its parts, brake lights, level progress bars, mission
 * area placement, and the start, crash, timer and finish rules for each colour of level. It also
 * covers paying and advancing to the next level, its wrap past the last level, and the white score
 * report. Play and Park wrap the Do steps that most tests repeat: standing in a colour's mission
 * area and loading its level, then standing at both finish points.
 */
using EVP;
using LordeTra.Unity.MinimapSystem;
using UnityEngine;
using Xunit;

public class CityTests : GameTest
{
    /// <summary>
    /// The level is loaded only after standing in the area, because being stopped there is what
    /// sets the colour's start flag (see C5).
    /// </summary>
    private static void Play(string color)
    {
        Do("stay " + color + "MissionArea", "Levels.UI_LevelYukle");
    }

    /// <summary>
    /// Both points are stood at because one alone does not complete the level (see C9).
    /// </summary>
    private static void Park()
    {
        Do("stay B_Finish", "stay F_Finish");
    }

    [Fact]
    public void C1_TheCityShowsTheSavedCarWithItsPartsAndTheMinimapFollowsIt()
    {
        // These menu steps buy the car to the right, choose mask 1 in the mask panel and buy the
        // part. The city must then show only Car1 with mask 1, and the minimap must follow that
        // car's transform.
        ToCity("CarSelect.UI_EVENT_Right", "CarSelect.CarBuy", "ButtonsController.UI_EVENT_MaskPanelOpen", "CarSelect.MaskModified 1", "CarSelect.PartBuy");

        Assert.Equal(new[] { "Car1" }, ActiveCars());
        Assert.True(Shown("Car1Mask1") && !Shown("Car1Mask0"));
        Assert.Equal(1, Find<VehicleManager>().defaultVehicle);
        Assert.Same(Object("Car1").transform, Find<MinimapUI>().Target);
        // The chosen car and mask still hold after the menu scene is opened again.
        Do("MainButtons.OpenMenuScane");
        Assert.Equal(new[] { "Car1" }, ActiveCars());
        Assert.True(Shown("Car1Mask1") && !Shown("Car1Mask0"));
    }

    [Fact]
    public void C2_BrakeLightsGoOnAndOff()
    {
        ToCity();
        Do("BrakeLights.On_Click");
        Assert.True(Shown("Car0BrakeLight"));
        Do("BrakeLights.Off_Click");
        Assert.False(Shown("Car0BrakeLight"));
    }

    [Fact]
    public void C3_ProgressBarsStartAtLevelOneAndShowTheSavedLevels()
    {
        ToCity();
        // Opening the city saves level 1 for a colour that has no level yet. The text shows level
        // over 40.
        Assert.Equal(1, PlayerPrefs.GetInt("LastWhiteLevel"));
        Assert.Equal("1/40", Find<LevelBars>().WhiteLevelText.text);

        PlayerPrefs.SetInt("LastRedLevel", 2);
        Do("MainButtons.OpenMenuScane");
        ToCity();
        Assert.Equal("2/40", Find<LevelBars>().RedLevelText.text);
        // The bar's x scale is level over 40; for red level 2 that is 2 / 40 = 0.05. Yellow, left
        // unsaved, still reads 1/40.
        Assert.Equal(2f / 40f, Object("RedLevelBar").transform.localScale.x);
        Assert.Equal("1/40", Find<LevelBars>().YellowLevelText.text);
    }

    [Fact]
    public void C4_MissionAreasStandAtTheirCurrentLevels()
    {
        ToCity();
        // Index 0 of each colour's position table is the spot for level 1.
        Assert.Equal(Scenes.RedPositions[0], Object("RedMissionArea").transform.position);
        Assert.Equal(Scenes.YellowPositions[0], Object("YellowMissionArea").transform.position);
        Assert.Equal(Scenes.WhitePositions[0], Object("WhiteMissionArea").transform.position);
        Assert.True(Shown("RedMissionArea") && Shown("YellowMissionArea") && Shown("WhiteMissionArea"));
    }

    [Fact]
    public void C5_StoppedInAMissionAreaTheStartButtonShowsAndMovingOrLeavingHidesIt()
    {
        ToCity();
        // Yellow shows the crash icon but no time icon; red shows both; white shows neither.
        Do("stay YellowMissionArea");
        Assert.True(LevelControl.YellowLevelStart);
        Assert.True(Shown("LevelStartButton") && Shown("CrashIcon") && !Shown("TimeIcon"));
        Do("leave YellowMissionArea");
        Assert.False(LevelControl.YellowLevelStart || Shown("LevelStartButton") || Shown("CrashIcon"));

        Do("stay RedMissionArea");
        Assert.True(Shown("LevelStartButton") && Shown("CrashIcon") && Shown("TimeIcon"));
        // Moving while inside the area clears the start flag and hides the button, as leaving the
        // area does.
        Do("speed 1", "stay RedMissionArea");
        Assert.False(LevelControl.RedLevelStart || Shown("LevelStartButton") || Shown("TimeIcon"));

        Do("speed 0", "stay WhiteMissionArea");
        Assert.True(LevelControl.WhiteLevelStart && Shown("LevelStartButton") && !Shown("CrashIcon"));
    }

    [Fact]
    public void C6_StartingALevelLoadsItShowsItsRewardAndHidesTheAreas()
    {
        ToCity();
        Play("Yellow");
        Assert.True(Shown("YellowLevel1"));
        // Each colour shows its own reward: 500 for yellow and 800 for red. Only a red level
        // starts the timer.
        Assert.Equal("500", Find<Levels>().OdulText.text);
        Assert.False(Shown("YellowMissionArea") || Shown("RedMissionArea") || Shown("LevelStartButton"));
        Assert.False(Levels.TimeStart);

        // Retrying returns to the city, so the next colour can be played in the same test.
        Do("Levels.UI_RetryLevel");
        Play("Red");
        Assert.True(Shown("RedLevel1"));
        Assert.Equal("800", Find<Levels>().OdulText.text);
        Assert.True(Levels.TimeStart);
    }

    [Fact]
    public void C7_TheRedTimerCountsDownTheLevelsOwnTimeAndCrashesItAtZero()
    {
        ToCity();
        Play("Red");
        Do("frames 5 1");
        // After five frames, the remaining time must be 5 to 5.1 seconds under red level 1's own
        // time. The time bar's x scale is the remaining time over that total.
        Assert.InRange(TimeControl.LastTime, Scenes.RedLevelTimes[0] - 5.1f, Scenes.RedLevelTimes[0] - 5f);
        Assert.Equal(TimeControl.LastTime / Scenes.RedLevelTimes[0], Object("TimeBar").transform.localScale.x);
        Assert.True(Shown("TimeBar"));

        // Sixteen more frames run the clock out, which crashes the level, stops the timer and
        // brings the area back.
        Do("frames 16 1");
        Assert.False(Shown("RedLevel1") || Levels.TimeStart);
        Assert.True(Shown("RedMissionArea"));
    }

    [Fact]
    public void TheLastRedLevelCountsDownFromItsOwnTime()
    {
        ToCity();
        Play("Red");
        Park();
        // Finishing red level 1 moves on to red level 2. Its timer must start from the second
        // entry of the time table, and the run must log no exception.
        Do("Levels.UI_NextLevel");
        Play("Red");
        Do("frames 5 1");

        Assert.True(Shown("RedLevel2"));
        Assert.InRange(TimeControl.LastTime, Scenes.RedLevelTimes[1] - 5.1f, Scenes.RedLevelTimes[1] - 5f);
        Assert.Equal(0, Logged("Exception"));
    }

    [Fact]
    public void C8_TouchingAnObstacleCrashesARedOrYellowLevelButNotAWhiteOne()
    {
        ToCity();
        Play("Yellow");
        // Touching an obstacle ends a yellow level and brings back its area. Touching a traffic
        // car ends a red level and stops its timer.
        Do("touch Obstacle");
        Assert.False(Shown("YellowLevel1"));
        Assert.True(Shown("YellowMissionArea"));

        Play("Red");
        Do("touch TrafficCar");
        Assert.False(Shown("RedLevel1") || Levels.TimeStart);

        Play("White");
        // A white level ignores the touch and does not set Retry; only the retry button takes it
        // back to the city.
        Do("touch Obstacle");
        Assert.True(Shown("WhiteLevel1"));
        Assert.False(LevelControl.Retry);
        Do("Levels.UI_RetryLevel");
        Assert.False(Shown("WhiteLevel1"));
        Assert.True(Shown("WhiteMissionArea"));
    }

    [Fact]
    public void C9_ParkingAtBothPointsCompletesTheLevelAndStopsTheTimer()
    {
        ToCity();
        Play("Red");
        // Stopping at B alone does nothing, and reaching F while moving does not count. Stopping
        // at F after B completes the level and stops the timer.
        Do("stay B_Finish");
        Assert.False(Shown("LevelComplatePanel"));
        Do("speed 1", "stay F_Finish");
        Assert.False(Shown("LevelComplatePanel"));

        Do("speed 0", "stay F_Finish");
        Assert.True(Shown("LevelComplatePanel"));
        Assert.False(Levels.TimeStart);
    }

    [Fact]
    public void C10_TheNextLevelPaysMovesTheColourOnWrapsAfterTheLastAndSendsAWhiteScore()
    {
        ToCity();
        Play("Yellow");
        Park();
        Do("Levels.UI_NextLevel");
        // Yellow level 1 pays its 500 (10000 to 10500) into the saved money, saves level 2 and
        // moves the area to the second yellow position.
        Assert.Equal(10500f, PlayerPrefs.GetFloat("Money"));
        Assert.Equal(2, PlayerPrefs.GetInt("LastYellowLevel"));
        Assert.Equal(Scenes.YellowPositions[1], Object("YellowMissionArea").transform.position);
        Assert.False(Shown("YellowLevel1") || Shown("LevelComplatePanel"));
        Assert.True(Shown("YellowMissionArea"));

        // The white highscore table is opened first. Finishing white level 1 then logs one sent
        // score of 2, the white level now saved.
        Do("SocialAccountManager.Event_OpenWhiteHighscoreTable");
        Play("White");
        Park();
        Do("Levels.UI_NextLevel");
        Assert.Equal(1, Logged("Play Games: score 2 for " + GPGSIds.leaderboard_white_highscore + " sent"));

        Play("Yellow");
        // Going to the next level without parking still hides the level and brings back the area.
        Do("Levels.NextLevels");
        Assert.False(Shown("YellowLevel2"));
        Assert.True(Shown("YellowMissionArea"));

        Play("Yellow");
        Park();
        Do("Levels.UI_NextLevel");
        // Finishing the next yellow level wraps the counter back to 1 and the area to the first
        // position, and level 1 loads again without exceptions.
        Assert.Equal(1, PlayerPrefs.GetInt("LastYellowLevel"));
        Assert.Equal(Scenes.YellowPositions[0], Object("YellowMissionArea").transform.position);
        Play("Yellow");
        Assert.True(Shown("YellowLevel1"));
        Assert.Equal(0, Logged("Exception"));
        MapResources map = Find<Levels>()._MapResources;
        // The map's index helpers wrap both ways: the index after the last is 0, and the index
        // before 0 is the last.
        Assert.Equal(0, map.NextLevelIndex(map.Level.Length - 1));
        Assert.Equal(map.Level.Length - 1, map.PreviousLevelIndex(0));
    }
}
