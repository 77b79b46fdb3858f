/*
 * Checks the car shop and level selection scenes: each test loads a menu scene with fresh saved
 * values, clicks or swipes through it, and checks buttons, texts, saved preferences and the scene
 * that loads next. Coins, car ownership and the chosen car are read back from PlayerPrefs, so a
 * purchase or a choice is proved by its saved value and not only by what is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BrowsingCarsChangesWhatIsShown()
    {
        // The first car has no previous one. Next shows car2 at 20000 coins, locked and buyable;
        // car7 is the last, so Next is disabled there and Prev is enabled.
        Game.Load("Vehicleselect");
        Assert.False(Game.Find<Button>("Prev").interactable);
        Game.Do("click Next");
        Assert.Equal("car2", Game.Find<Image>("Car").overrideSprite.name);
        Assert.Equal("Cost :20000", Game.Find<Text>("CostText").text);
        Assert.True(Game.Find<Image>("Lock").enabled);
        Assert.True(Game.Find<Button>("Buy").interactable);
        Game.Do("click Car7");
        Assert.False(Game.Find<Button>("Next").interactable);
        Assert.True(Game.Find<Button>("Prev").interactable);
        // After 12 s the first stat bar for car6 has settled at a width near -50.
        Game.Do("click Prev", "wait 12");
        Assert.Equal("car6", Game.Find<Image>("Car").overrideSprite.name);
        Assert.InRange(Game.Find<Image>("Stat1").rectTransform.sizeDelta.x, -51, -49);
    }

    [Fact]
    public void ExactlyThePriceBuysACarAndTooFewCoinsShowTheMessage()
    {
        // Exactly 40000 coins buys car3, leaving 0 and saving car3 as 1; the car then shows as
        // unlocked and cannot be bought again.
        Game.Load("Vehicleselect", ("Coin", 40000));
        Game.Do("click Car3", "click Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("car3"));
        Assert.False(Game.Find<Image>("Lock").enabled);
        Assert.False(Game.Find<Button>("Buy").interactable);
        Assert.Equal("0", Game.Find<Text>("TotalCoin").text);

        // Car4 costs more than the 0 coins left, so Buy saves nothing and shows the Insufficient
        // message until OK is pressed.
        Game.Do("click Car4");
        Assert.True(Game.Active("CostPanel") && Game.Active("BuyPanel"));
        Game.Do("click Buy");
        Assert.Equal(0, PlayerPrefs.GetInt("car4"));
        Assert.True(Game.Active("Insufficient"));
        Game.Do("click OK");
        Assert.False(Game.Active("Insufficient"));
    }

    [Fact]
    public void DrivingSavesOnlyAnUnlockedCarAndOpensLevelSelection()
    {
        Game.Load("Vehicleselect", ("car", 1), ("car2", 1));
        // Car5 is locked, so Drive keeps the saved car at 1 but still opens level selection; the
        // owned car2 is saved as 2.
        Game.Do("click Car5", "click Drive");
        Assert.Equal(1, PlayerPrefs.GetInt("car"));
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Game.Do("load Vehicleselect", "click Car2", "click Drive");
        Assert.Equal(2, PlayerPrefs.GetInt("car"));
    }

    [Theory]
    [InlineData("Vehicleselect", "click Back", "MainMenu")]
    [InlineData("Vehicleselect", "key Escape", "MainMenu")]
    [InlineData("LevelSelection", "click Back", "MainMenu")]
    [InlineData("LevelSelection", "key Escape", "Vehicleselect")]
    [InlineData("LevelSelection", "click Play", "Level9")]
    public void MenuButtonsAndEscapeLoadTheirScenes(string scene, string command, string next)
    {
        // Back goes to the main menu from both scenes, but Escape in level selection goes back to
        // the car screen; Play with fresh saved data loads Level9.
        Game.Load(scene);
        Game.Do(command);
        Assert.Equal(next, Application.loadedLevelName);
    }

    [Theory]
    [InlineData(2, "Car2Level")]
    [InlineData(4, "Car4Level")]
    [InlineData(5, "LevelCompleted")]
    public void TheChosenCarsProgressUnlocksLevelButtons(int car, string key)
    {
        // Saved progress of 3 unlocks levels 1 to 4. It is read under Car2Level or Car4Level for
        // those cars but under LevelCompleted for car 5, and the level 20 label carries a leading
        // space.
        Game.Load("LevelSelection", ("car", car), (key, 3));
        for (int i = 1; i <= 20; i++)
        {
            Assert.Equal(i <= 4, Game.Find<Button>("level" + i).interactable);
        }
        Assert.Equal(" 20", GameObject.Find("level20").transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void ButtonsAndSwipesPageTheLevelStrip()
    {
        Game.Load("LevelSelection");
        RectTransform strip = Game.Find<Image>("Levels").rectTransform;
        // The strip width steps by 500: Left then two Rights end at 1000, and Left returns to 500.
        // A 300-unit swipe leftward pages like Right and a 300-unit swipe rightward pages like
        // Left, while a 30-unit swipe does nothing.
        Game.Do("click Left", "click Right", "click Right", "wait 3");
        Assert.InRange(strip.sizeDelta.x, 999, 1000);
        Game.Do("click Left", "wait 3");
        Assert.InRange(strip.sizeDelta.x, 499, 501);
        Game.Do("swipe 400 0 100 0", "wait 3");
        Assert.InRange(strip.sizeDelta.x, 999, 1001);
        Game.Do("swipe 100 0 400 0", "swipe 100 0 130 0", "wait 3");
        Assert.InRange(strip.sizeDelta.x, 499, 501);
    }

    [Fact]
    public void PickingALevelSavesItAndLoadsItsScene()
    {
        Game.Load("LevelSelection", ("car", 1), ("Car1Level", 6));
        // Picking level 7 saves CurrentLevel as 7 but loads the scene Level3, so level numbers and
        // scene names differ.
        Game.Do("click level7");
        Assert.Equal(7, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal("Level3", Application.loadedLevelName);
    }
}
