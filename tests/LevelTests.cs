using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LoadingPlacesTheLevelAndShowsTheStartPanel()
    {
        Game.Load("Level2", ("car", 1), ("CurrentLevel", 2), ("Coin", 70));
        GamePlay play = Game.Find<GamePlay>("GamePlay");
        Assert.Equal(new Vector3(400, 0, 100), play.Players[0].transform.position);
        Assert.Equal(new Vector3(300, 0, 100), play.parkingArea[0].transform.position);
        // timeLeft is static and read straight off the class; it is checked again after the 9 s
        // wait below to show the clock does not run before StartTimer is pressed.
        Assert.Equal(150, timer.timeLeft);
        Assert.Equal("Coin : 70", Game.Find<Text>("coin_txt").text);
        Assert.True(Game.Active("LoadingPanel"));
        Game.Do("wait 9");
        Assert.True(Game.Active("StartPanel"));
        Assert.False(Game.Active("LoadingPanel"));
        Assert.Equal("1  /  P : 1", Game.Find<Text>("P_txt").text);
        Assert.Equal(150, timer.timeLeft);
    }

    [Fact]
    public void StartingOpensTheDoorWalksThePilotAndLiftsTheHelicopter()
    {
        Game.LoadLevel(1);
        // One second after StartTimer the door is opening (sit 1) and the pilot has walked
        // forward, but the chase camera stays off until about 5 s in.
        Game.Do("wait 9", "click StartTimer", "wait 1");
        Assert.Equal(1, Game.Find<Animator>("DoorAnimator").GetInteger("sit"));
        Assert.True(Game.Find<char_walk>("character").transform.position.z > 0.9f);
        Assert.False(Game.Find<PlayerCameraATM>("cameraMainATM").enabled);
        Game.Do("wait 4.1");
        Assert.True(Game.Find<PlayerCameraATM>("cameraMainATM").enabled);
        // About 8 s after the start the helicopter has climbed to roughly 9 units and the controls
        // panel and park marker are showing.
        Game.Do("wait 3");
        HelicopterMovement helicopter = Game.Find<HelicopterMovement>("Helicopter");
        Assert.InRange(helicopter.transform.position.y, 8.9f, 9.1f);
        Assert.True(helicopter.planecontrol);
        Assert.True(Game.Active("ControlsPanel"));
        Assert.True(Game.Active("park"));
    }

    [Fact]
    public void TheJoystickAndButtonsFlyTheHelicopterTowardTheMarkedLandingArea()
    {
        GamePlay play = Game.StartLevel(1);
        Transform helicopter = play.Players[0].transform;
        Vector3 start = helicopter.position;
        // Forward for 1 s, then left for 1.5 s: the checks expect about 10 units of travel along z
        // and a heading near 90 degrees.
        Game.Do("stick 0 1", "wait 1", "stick -1 0", "wait 1.5", "stick 0 0");
        Assert.InRange(helicopter.position.z - start.z, 9.8f, 10.2f);
        Assert.InRange(helicopter.eulerAngles.y, 89, 91);
        // UP is held for 1 s until UPExit releases it, climbing about 3 units; one second of down
        // brings it back to the starting height.
        Game.Do("click UP", "wait 1", "click UPExit", "wait 1");
        Assert.InRange(helicopter.position.y - start.y, 2.9f, 3.1f);
        Game.Do("click down", "wait 1");
        Assert.InRange(helicopter.position.y - start.y, -0.1f, 0.1f);
        Assert.NotEqual(Quaternion.identity, GameObject.Find("Rotor").transform.rotation);

        Vector3 toPark = play.park.transform.position - helicopter.position;
        // The label counts 1000 units to the kilometre and rounds to hundredths: 1234 units gives
        // 123.4, rounded to 123, shown as "Dist 1.23 Km".
        Assert.Equal("Dist " + Mathf.Round(toPark.magnitude / 10) / 100 + " Km", Game.Find<Text>("Distance_mesh").text);
        Vector3 arrowToPark = play.park.transform.position - play.arrow.transform.position;
        Vector3 pointing = play.arrow.transform.forward * arrowToPark.magnitude;
        // Scaling the arrow's unit forward by the distance and comparing it with the true offset
        // allows an error of 1% of that distance, so the arrow must point at the park within about
        // 0.01 radians, roughly 0.6 degrees.
        Assert.InRange((pointing - arrowToPark).magnitude, 0, 0.01f * arrowToPark.magnitude);
    }

    [Theory]
    [InlineData(true, "LevelCompletePanel")]
    [InlineData(false, "LevelFailedPanel")]
    public void LandingNeedsTheCheckpointRing(bool throughRing, string panel)
    {
        GamePlay play = Game.StartLevel(1);
        // Flying into the ring counts one checkpoint and removes the ring; skipping it leaves the
        // count at 0 and the ring in place, and the landing then fails.
        if (throughRing) Game.FlyInto("Ring1");
        Assert.Equal(throughRing ? 1 : 0, play.checkPointDone);
        Assert.Equal(!throughRing, Game.Active("Ring1"));
        Game.FlyInto("park");
        // The 2 s wait lets either end panel appear; the save test below finds the complete panel
        // with no wait at all.
        Game.Do("wait 2");
        Assert.True(Game.Active(panel));
    }

    [Fact]
    public void LandingSavesProgressUnderTheChosenCarAndUnlocksTheNextLevel()
    {
        // With car 4 chosen, progress is saved under Car4Level, not Car1Level.
        Game.StartLevel(1, ("car", 4));
        Game.FlyInto("Ring1");
        Game.FlyInto("park");
        Assert.True(Game.Active("LevelCompletePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car4Level"));
        // The score is the whole seconds left times 5 plus 50: with 147.6 s left, 147 times 5 plus
        // 50 gives 785.
        Assert.Equal("Score : " + ((int)timer.timeLeft * 5 + 50), Game.Find<Text>("score_txt").text);
        // Level selection then shows that beating level 1 unlocks level 2 and nothing beyond it.
        Game.Do("click Level");
        Assert.True(Game.Find<Button>("level2").interactable);
        Assert.False(Game.Find<Button>("level3").interactable);
    }

    [Theory]
    [InlineData(1, 3, "LevelCompletePanel")]
    [InlineData(20, 19, "AllLevelsDonePanel")]
    public void ReplayingAnOlderLevelOrTheLastSavesNoProgress(int level, int saved, string panel)
    {
        // Level 1 with 3 already saved is an older level; level 20 with 19 saved is the last and
        // shows the all-done panel. In both cases the saved progress stays as it was.
        Game.StartLevel(level, ("Car1Level", saved));
        Game.FlyInto("Ring1");
        Game.FlyInto("park");
        Assert.True(Game.Active(panel));
        Assert.Equal(saved, PlayerPrefs.GetInt("Car1Level"));
    }

    [Fact]
    public void RescuingTheSurvivorAddsCoinsAndCompletesTheLevel()
    {
        GamePlay play = Game.StartLevel(1, ("Coin", 500));
        // The first rescue takes the RescueSpot, helipos, RescueSpot visits and then 8.5 s for the
        // rope, the climb and the pickup; the helicopter ends up held at helipos.
        Game.FlyInto("RescueSpot");
        Game.FlyInto("helipos");
        Game.FlyInto("RescueSpot");
        Game.Do("wait 8.5");
        Assert.Equal(GameObject.Find("helipos").transform.position, play.Players[0].transform.position);
        Assert.Equal(1, Game.Find<Animator>("RopeAnimator").GetInteger("Rstate"));
        Assert.Equal(1, Game.Find<Animator>("Climber").GetInteger("climb"));
        Assert.False(Game.Active("Survivor"));
        Assert.True(Game.Active("BODY"));
        // The rescue adds 100 coins to the 500 saved and completes the level; calling
        // coinCollected directly adds another 100.
        Assert.Equal(600, PlayerPrefs.GetInt("Coin"));
        Assert.True(Game.Active("LevelCompletePanel"));
        play.coinCollected();
        Assert.Equal(700, PlayerPrefs.GetInt("Coin"));

        // After Retry a single visit to RescueSpot is enough and pays 100 more, and the score
        // bonus is 1000 instead of 50: with 140.3 s left, 140 times 5 plus 1000 gives 1700.
        Game.Do("click Retry", "wait 9", "click StartTimer", "wait 9");
        Game.FlyInto("RescueSpot");
        Game.Do("wait 8.5");
        Assert.Equal(800, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("Score : " + ((int)timer.timeLeft * 5 + 1000), Game.Find<Text>("score_txt").text);
    }

    [Fact]
    public void RunningOutOfTimeWithUnderFiftyCoinsEndsTheLevel()
    {
        // With 49 coins, one short of the 50 that extra time costs, running out goes straight to
        // the time-up panel. The shown time stops at 0 even though the 1 s wait runs half a second
        // past zero.
        Game.StartLevel(1, ("Coin", 49));
        timer.timeLeft = 0.5f;
        Game.Do("wait 1");
        Assert.True(Game.Active("TimeUpPanel"));
        Assert.Equal("Time : 0", Game.Find<Text>("Time").text);
    }

    [Fact]
    public void ExtraTimeCostsFiftyCoinsAndDecliningEndsTheLevel()
    {
        Game.StartLevel(1, ("Coin", 100));
        timer.timeLeft = 0.5f;
        Game.Do("wait 1");
        Assert.True(Game.Active("ExtraTimePanel"));
        // Buying takes 50 of the 100 coins and gives about 10 s, so about 9 are left after the 1 s
        // wait. When that runs out, the remaining 50 coins are still enough for the offer, and
        // declining shows the time-up panel.
        Game.Do("click Buy10s", "wait 1");
        Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
        Assert.InRange(timer.timeLeft, 8.9f, 9.1f);
        Assert.True(Game.Active("ControlsPanel"));
        Game.Do("wait 10");
        Assert.True(Game.Active("ExtraTimePanel"));
        Game.Do("click NoThanks");
        Assert.True(Game.Active("TimeUpPanel"));
    }

    [Fact]
    public void FlyingIntoTheBuildingCrashesAndFailsTheLevel()
    {
        Game.StartLevel(1);
        string output = Game.Output("stick 0 1", "wait 2.5");
        Assert.Contains("[sound] GamePlay plays", output);
        Assert.True(Game.Active("Explosion"));
        Assert.True(Game.Find<Image>("CollisionSprite").enabled);
        // The first number on this label drops from 1 to 0 after the crash.
        Assert.Equal("0  /  P : 1", Game.Find<Text>("P_txt").text);
        Game.Do("wait 2");
        Assert.True(Game.Active("LevelFailedPanel"));
    }

    [Theory]
    [InlineData("key Escape", "key Escape")]
    [InlineData("click Pause", "click Resume")]
    public void PausingStopsTimeAndSoundUntilResumed(string pause, string resume)
    {
        GamePlay play = Game.StartLevel(1);
        // The stick is held left through the pause, so an unchanged heading shows that input is
        // ignored while paused; pausing also logs that no interstitial was shown.
        Game.Do("stick -1 0");
        Assert.Contains("[ad] interstitial not shown", Game.Output(pause));
        float timeLeft = timer.timeLeft;
        Quaternion heading = play.Players[0].transform.rotation;
        Game.Do("wait 2");
        Assert.Equal(heading, play.Players[0].transform.rotation);
        Assert.True(Game.Active("PausePanel"));
        // The timer, the sound and the chase camera all stop while paused, and resuming starts
        // them again.
        Assert.Equal(timeLeft, timer.timeLeft);
        Assert.True(AudioListener.pause);
        Assert.False(Game.Find<PlayerCameraATM>("cameraMainATM").enabled);
        Game.Do(resume, "wait 1");
        Assert.True(Game.Active("ControlsPanel"));
        Assert.True(timer.timeLeft < timeLeft);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void AfterTheEndScoreAndTimeAlternateAndNextLoadsTheNextLevel()
    {
        Game.StartLevel(1);
        Game.FlyInto("Ring1");
        Game.FlyInto("park");
        Game.Do("wait 2");
        // After the end, the label switches between time and score every 2 s. These texts use
        // "Score: " with no space before the colon, unlike the "Score : " shown on landing.
        Assert.StartsWith("Time: ", Game.Find<Text>("score_txt").text);
        Game.Do("wait 2");
        Assert.StartsWith("Score: ", Game.Find<Text>("score_txt").text);
        // Cancelling the quit warning returns to the complete panel.
        Game.Do("click Quit", "click warning_cancel");
        Assert.False(Game.Active("QuitWarningPanel"));
        Assert.True(Game.Active("LevelCompletePanel"));
        Game.Do("click Next");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("click Retry", "Level1")]
    [InlineData("click Level", "LevelSelection")]
    [InlineData("click Menu", "MainMenu")]
    [InlineData("click Quit_app", "LevelSelection")]
    public void EndPanelButtonsLoadTheirScenes(string command, string scene)
    {
        Game.StartLevel(1);
        // This test has no coins, so Escape pauses before the half second can run out; then Quit
        // and the button under test are pressed, and the scene that loads must find timeScale at
        // 1.
        timer.timeLeft = 0.5f;
        Game.Do("key Escape", "wait 1", "click Quit", command);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ThePromoButtonOpensTheRandomPromosStorePage()
    {
        Game.StartLevel(1);
        timer.timeLeft = 0.5f;
        Game.Do("wait 1");
        Assert.True(RandomAd.AdLoaded);
        Assert.InRange(RandomAd.AdNumber, 0, 9);
        Assert.Contains("store/apps/details", Game.Output("click AD1"));
    }

    [Fact]
    public void AiHelicoptersFlySpinTheirRotorsAndTurnAtDirectionMarkers()
    {
        Game.LoadLevel(1);
        Transform ai = GameObject.Find("AIHelicopter").transform;
        // StartTimer is never pressed, so the AI helicopters move during loading: about 410 along
        // z after 2 s, and turned to 180 degrees at a direction marker by 4 s.
        Game.Do("wait 2");
        Assert.InRange(ai.position.z, 409.9f, 410.1f);
        Assert.NotEqual(Quaternion.identity, GameObject.Find("AIRotor").transform.rotation);
        Game.Do("wait 2");
        Assert.InRange(ai.eulerAngles.y, 179.9f, 180.1f);
    }

    [Fact]
    public void TheBulletFliesForwardAndIsGoneAfterTwoSeconds()
    {
        Game.LoadLevel(1);
        Transform bullet = GameObject.Find("Bullet").transform;
        // The bullet is near -49.2 along z after 1 s and is removed once a little over 2 s have
        // passed.
        Game.Do("wait 1");
        Assert.InRange(bullet.position.z, -49.25f, -49.15f);
        Game.Do("wait 1.1");
        Assert.False(Game.Active("Bullet"));
    }

    [Fact]
    public void HelpersSetTheirAnimationsAndSound()
    {
        Game.LoadLevel(1);
        GamePlay play = Game.Find<GamePlay>("GamePlay");
        heliDoorAnim door = Game.Find<heliDoorAnim>("Door");
        door.closedoor();
        Assert.Equal(2, door.anim.GetInteger("sit"));
        rope_Anim rope = Game.Find<rope_Anim>("Rope");
        rope.ropedown();
        rope.ropeup();
        Assert.Equal(0, rope.anim.GetInteger("Rstate"));
        char_walk pilot = play.character.GetComponent<char_walk>();
        pilot.anim.SetBool("walk", true);
        pilot.drivein();
        Assert.Equal(0, pilot.anim.GetInteger("walk"));

        soundControll sound = play.GetComponent<soundControll>();
        // muteSound pauses the listener and sound_ resumes it, but with soundOnOff saved as 1,
        // sound_ leaves an already paused listener paused.
        sound.muteSound();
        Assert.True(AudioListener.pause);
        sound.sound_();
        Assert.False(AudioListener.pause);
        PlayerPrefs.SetInt("soundOnOff", 1);
        AudioListener.pause = true;
        sound.muteSound();
        sound.sound_();
        Assert.True(AudioListener.pause);
    }
}
