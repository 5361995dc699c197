/*
 * Each test builds a fresh Scene and drives it as the host does, by holding the Vertical axis for
 * counted frames or by calling button and shop methods directly. It then asserts on position,
 * distance, labels, the bar's scale, EmissionSens, time scale and the clip playing. Sixty frames
 * make one second while the time scale is 1. EndedRun is the shared setup for tests that start
 * after a run has ended.
 */
using UnityEngine;
using Xunit;

// One test a job of the game, through the scripts as play's scene joins them.
public class GameTests
{
    static readonly Vector3 home = new(-22.31f, 1.416f, 130.13f);

    // A scene whose first run has ended: 146 units driven, 14.6 coins.
    static Scene EndedRun()
    {
        var scene = new Scene();
        scene.Hold(1, 1500);
        Assert.True(scene.drone.lose.activeSelf);
        return scene;
    }

    [Fact]
    public void DrivingMovesAlongTheCameraAndFillsTheBar()
    {
        var scene = new Scene();
        var drone = scene.drone;
        // A yaw of 90 turns forward (0, 0, 1) into (1, 0, 0): Turn(1, 0, 90°) gives z 0 and x 1,
        // so driving moves along +x.
        drone.cam.rotation = Quaternion.Euler(0, 90, 0);
        // 600 frames, or 10 s, give 60 units, 6 a second; the bar is expected at half the
        // distance.
        scene.Hold(1, 600);
        Assert.Equal(home.x + 60, drone.transform.position.x, 0.01);
        Assert.Equal(home.z, drone.transform.position.z, 0.01);
        Assert.Equal(60, drone.distanceTraveled, 0.01);
        Assert.Equal("60", drone.scoreText.text);
        Assert.Equal(30, drone.red.localScale.y, 0.01);

        // Reversing for one second lowers x by 6 but raises distanceTraveled to 66, and the yaw
        // should come out near 270.
        scene.Hold(-1, 60);
        Assert.Equal(home.x + 54, drone.transform.position.x, 0.01);
        Assert.Equal(66, drone.distanceTraveled, 0.01);
        Assert.InRange(drone.transform.eulerAngles.y, 250, 290);
    }

    [Fact]
    public void AFullBarEndsTheRunAndPaysForTheDistance()
    {
        var scene = EndedRun();
        var drone = scene.drone;
        // With time scale 0, deltaTime is 0, which is why holding the key later moves nothing.
        Assert.Equal(0, Time.timeScale);
        Assert.InRange(drone.coins, 14.6f, 14.7f);
        Assert.Equal("Coins: 15", drone.coinText.text);
        Assert.Equal(0, drone.red.localScale.y);
        Assert.Equal(0, drone.distanceTraveled);
        Vector3 stopped = drone.transform.position;
        scene.Hold(1, 60);
        Assert.Equal(stopped, drone.transform.position);
    }

    [Fact]
    public void RestartBringsTheDroneHomeForANewRun()
    {
        var scene = EndedRun();
        var drone = scene.drone;
        scene.buttons.restart();
        Assert.Equal(home, drone.transform.position);
        Assert.False(drone.lose.activeSelf);
        Assert.Equal("0", drone.scoreText.text);
        Assert.Equal(1, Time.timeScale);
        // 100 frames give 10 units, the same 6 units a second as the first run.
        scene.Hold(1, 100);
        Assert.Equal(10, drone.distanceTraveled, 0.01);
    }

    [Fact]
    public void TheShopOpensWithTheCoinsAndClosesIntoANewRun()
    {
        var scene = EndedRun();
        scene.buttons.openShop();
        scene.Hold(0, 1);
        Assert.True(scene.buttons.shop.activeSelf);
        Assert.False(scene.drone.lose.activeSelf);
        Assert.Equal("Coins: 15", scene.shop.coinText.text);
        scene.buttons.closeShop();
        Assert.False(scene.buttons.shop.activeSelf);
        Assert.Equal(home, scene.drone.transform.position);
        Assert.Equal(1, Time.timeScale);
        // A second ended run adds about 14.6 coins to the 14.6 kept, shown rounded as 29.
        scene.Hold(1, 1500);
        scene.buttons.openShop();
        Assert.Equal("Coins: 29", scene.shop.coinText.text);
    }

    [Fact]
    public void BuyingNeedsTheCoinsAndMakesTheNextRunLonger()
    {
        var scene = EndedRun();
        var drone = scene.drone;
        scene.shop.hydrogen();
        Assert.InRange(drone.coins, 14.6f, 14.7f);
        Assert.Equal(2, drone.EmissionSens);
        Assert.Equal("Coins: 15", drone.coinText.text);

        scene.shop.electricMotor();
        Assert.Equal(5, drone.coins);
        Assert.Equal("Coins: 5", drone.coinText.text);
        Assert.Equal("Coins: 5", scene.shop.coinText.text);
        Assert.Equal(2.5, drone.EmissionSens);

        // Coins are set directly, so battery can be bought down to exactly 0.
        drone.coins = 20;
        scene.shop.battery();
        Assert.Equal(0, drone.coins);
        Assert.Equal(3, drone.EmissionSens);

        scene.buttons.closeShop();
        // With EmissionSens 3, 1500 frames no longer end the run, but 2200 do.
        scene.Hold(1, 1500);
        Assert.False(drone.lose.activeSelf);
        scene.Hold(1, 700);
        Assert.True(drone.lose.activeSelf);
        Assert.InRange(drone.coins, 21.9f, 22f);
    }

    [Fact]
    public void TheEngineStartsThenIdlesThenRuns()
    {
        var scene = new Scene();
        var source = scene.drone.source;
        // The checks fall at 170, 190 and 310 frames, about 2.8, 3.2 and 5.2 s, bracketing 3 s and
        // 5 s, the startup length and the startup plus idle lengths set in Scene.
        scene.Hold(0, 1);
        Assert.True(source.loop);
        Assert.Equal("startup", source.playing.name);
        scene.Hold(0, 169);
        Assert.Equal("startup", source.playing.name);
        scene.Hold(0, 20);
        Assert.Equal("idle", source.playing.name);
        scene.Hold(0, 120);
        Assert.Equal("carOn", source.playing.name);
    }
}
