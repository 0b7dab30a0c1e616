/*
 * Runs levels through Example's Play and Move and checks the timer text, menus, volume, loaded
 * scene and the GameOver, Earning and Time prefs. The tests share static engine state and prefs
 * that persist across loads, so each test sets what it depends on first.
 */
using System;
using UnityEngine;
using Xunit;
using static Example;
using static RCC_Settings;
using static UnityEngine.PlayerPrefs;
using static UnityEngine.SceneManagement.SceneManager;

// One class, as the tests share the engine's static state.
public class GamePlayTests
{
    static void Drive(int level, params string[] moves)
    {
        Play(level, 2, 0);
        foreach (var move in moves) Move(move);
    }

    static (string, string) GameOver() => (GetString("GameOver"), GetActiveScene().name);

    [Fact]
    public void SecondVehicleStandsAtTheLevelsSpawnPoint()
    {
        Drive(4);
        var spawn = manager.spawn_Points_Holder.transform.GetChild(3);
        Assert.Same(manager.vehicleList[1], Vehicle());
        Assert.Equal((spawn.position, spawn.rotation, "4", "4"), (Vehicle().position, Vehicle().rotation, Active(manager.spawn_Points_Holder), Active(manager.parking_Points_Holder)));
    }

    [Fact]
    public void TimerCountsDownTheLevelsLimit()
    {
        // Limits are in seconds for levels 1 to 10. One 1 s frame leaves the limit minus one, so
        // 299 shows " 4:59", and Earning drops from 9 to 0.
        int[] limits = { 300, 350, 350, 400, 400, 400, 450, 450, 450, 450 };
        for (int level = 1; level <= 10; level++)
        {
            SetInt("Earning", 9);
            Drive(level, "frames 1 1");
            int left = limits[level - 1] - 1;
            Assert.Equal(($" {left / 60}:{left % 60:00}", 0), (ui.timeText.text, GetInt("Earning")));
        }
        // Two 128.85 s frames leave 300 - 257.7 = 42.3 s, shown as " 42 Sec". Another 23 s leave
        // 19.3 s, shown as " 19 Sec" in red at scale 2.
        Drive(1, "frames 2 128.85");
        var text = ui.timeText;
        Assert.Equal((" 42 Sec", default, 1f), (text.text, text.color, text.transform.localScale.x));
        Move("frames 1 23");
        Assert.Equal((" 19 Sec", Color.red, new Vector3(2, 2, 1)), (text.text, text.color, text.transform.localScale));
    }

    [Fact]
    public void PauseStopsTheCountdownAndGameOverUntilResume()
    {
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        // After 100 s, 200 s remain, shown as " 3:20". While paused, parking and a 250 s frame
        // neither move the timer nor load Game Over.
        Drive(1, "frames 1 100", "pause", "park", "frames 1 250");
        Assert.Equal((true, 0f, " 3:20", 1), (ui.pause_Menu.activeSelf, AudioListener.volume, ui.timeText.text, GetActiveScene().buildIndex));
        Assert.Contains("interstitial", $"{output}");
        Move("resume");
        Assert.Equal((false, 1f), (ui.pause_Menu.activeSelf, AudioListener.volume));
        // One 1 s frame after resuming counts down to " 3:19", and the parking from before the
        // resume takes effect.
        Move("frames 1 1");
        Assert.Equal((" 3:19", "Game Over"), (ui.timeText.text, GetActiveScene().name));
    }

    [Fact]
    public void RestartLoadsTheLevelAfreshAndMenuLoadsSplash()
    {
        Drive(2, "frames 1 100", "pause");
        // Kept because restart rebuilds the UI. One frame later the new level 2 timer shows 350 -
        // 1 = 349, which is " 5:49".
        var loading = ui.loading;
        Move("restart");
        Move("frames 1 1");
        Assert.Equal((true, " 5:49", 1f), (loading.activeSelf, ui.timeText.text, AudioListener.volume));
        Move("pause");
        Move("menu");
        Assert.Equal((true, "Splash", 1f), (ui.loading.activeSelf, GetActiveScene().name, AudioListener.volume));
    }

    [Fact]
    public void TimeUpEndsTheLevel()
    {
        // On level 1, 299 s plus 1 s reach zero. Level 11 times up after a single 0.01 s frame.
        Drive(1, "frames 1 299", "frames 1 1");
        Assert.Equal(("TimeUp", "Game Over"), GameOver());
        Drive(11, "frames 1 0.01");
        Assert.Equal(("TimeUp", "Game Over"), GameOver());
        // Parked on the frame the timer reaches zero: still time up.
        Drive(1, "park", "frames 1 300");
        Assert.Equal(("TimeUp", "Game Over"), GameOver());
    }

    [Theory]
    [InlineData(80, 250)]
    [InlineData(250, 150)]
    [InlineData(350, 100)]
    public void LevelCompleteEarnsBySecondsLeft(int spent, int earning)
    {
        // Level 4 allows 400 s. Leaving 320, 150 and 50 s earns 250, 150 and 100, and Time stores
        // the seconds left.
        Drive(4, "park", $"frames 1 {spent}");
        // The engine runs the level on while Game Over loads.
        ui.gameObject.SendMessage("Update");
        Assert.Equal((("LevelComplete", "Game Over"), earning, 400f - spent), (GameOver(), GetInt("Earning"), GetFloat("Time")));
    }

    [Fact]
    public void HurdleAndTrafficHitsCostTenWhileEarningIsAtLeastFifty()
    {
        // With 50 s left the base is 100. Wall costs nothing, while Hurdle and TrafficCar cost 10
        // each, giving 80. Seven hurdles give 40 because a hit stops costing once earning is below
        // 50.
        Drive(4, "hit Wall", "hit Hurdle", "hit TrafficCar", "park", "frames 1 350");
        Assert.Equal(80, GetInt("Earning"));
        Drive(4, [.. System.Linq.Enumerable.Repeat("hit Hurdle", 7), "park", "frames 1 350"]);
        Assert.Equal(40, GetInt("Earning"));
    }

    [Fact]
    public void OnlyIPhoneSwitchesToTheMobileController()
    {
        instance.controllerType = ControllerType.Keyboard;
        Drive(1);
        Assert.Equal(ControllerType.Keyboard, instance.controllerType);
        Play(1, 1, RuntimePlatform.IPhonePlayer);
        Assert.Equal(ControllerType.Mobile, instance.controllerType);
    }
}
