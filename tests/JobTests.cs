/*
 * Drives the game the way the console front end does: each test loads a scene through Load, clicks
 * buttons by name with Scenes.Command or Scenes.Click, and reads the result back from the game's
 * static fields and from parts found by name. Some tests set static fields such as day, piety or a
 * sustain counter directly, to reach a case without playing up to it. Host keeps its state in
 * static fields, and xUnit runs the tests of one class one at a time, so every test starts by
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of the game, played as the start plays it: its scenes, its clicks and its frames.
/// </summary>
public class JobTests
{
    /// <summary>
    /// LoadScene only marks the scene as pending, so the first frame of Run builds it; Run then
    /// keeps going until no coroutine is waiting.
    /// </summary>
    internal static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Scenes.Run();
    }

    /// <summary>
    /// Null when no active object has that name or the object has no T; with duplicate names the
    /// first one made wins.
    /// </summary>
    internal static T Part<T>(string name) where T : class
    {
        return GameObject.Find(name)?.GetComponent<T>();
    }

    static string Picture(string name)
    {
        return Part<Image>(name).sprite.name;
    }

    static string Label(string name)
    {
        // A buy button's caption is on its child "Label"; GetComponentInChildren checks the
        // button's own object first, then its children depth first.
        return Part<Button>(name).GetComponentInChildren<Text>().text;
    }

    static bool Shown(string name)
    {
        // True only when the object and every one of its ancestors are active.
        return GameObject.Find(name) != null;
    }

    [Fact]
    public void StartLoadsTheGameAndQuitEndsTheProgram()
    {
        Load("MainMenuScene");
        Assert.True(Scenes.Command("Start"));
        Assert.True(Shown("Cast"));
        Assert.Equal(1, BaseClass.day);
        // The title is loaded again because Start has replaced it with the village scene.
        Load("MainMenuScene");
        Assert.True(Scenes.Command("Quit"));
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void MenuOpensAndClosesItsPanelsAndExitGoesBackToTheTitle()
    {
        Load("DemoScene");
        Assert.True(Scenes.Command("Menu"));
        Assert.True(Shown("MainMenuPanel"));
        Assert.True(Scenes.Command("Menu"));
        Assert.False(Shown("MainMenuPanel"));
        // The menu is opened again here, without a check, so that Tips can be reached.
        Scenes.Command("Menu");
        Assert.True(Scenes.Command("Tips"));
        Assert.True(Shown("TipsPanel"));
        Assert.True(Scenes.Command("Resume"));
        Assert.False(Shown("MainMenuPanel") || Shown("TipsPanel"));
        Assert.True(Scenes.Command("Shop"));
        Assert.True(Shown("PopUpPanel"));
        Assert.True(Scenes.Command("Shop"));
        Assert.False(Shown("PopUpPanel"));
        Scenes.Command("Menu");
        Assert.True(Scenes.Command("Exit"));
        Assert.True(Shown("Start"));
    }

    [Fact]
    public void NextTipShowsTheNextPictureAndComesBackToTheFirst()
    {
        Load("DemoScene");
        Scenes.Command("Menu");
        Scenes.Command("Tips");
        foreach (string tip in new[] { "tip 2", "tip 3", "tip 4", "tip 1" })
        {
            // Four tips cycle, so the fourth click wraps back to "tip 1".
            Assert.True(Scenes.Command("NextTip"));
            Assert.Equal(tip, Picture("TipsPanel"));
        }
    }

    [Fact]
    public void BuyingARuneChargesUnlocksAndOffersTheUpgradeUpToMaxLevel()
    {
        Load("DemoScene");
        Assert.Equal(1, RuneClass.level[1]);
        Assert.True(BaseClass.unlockedRunes[0]);
        Scenes.Command("Shop");
        Assert.True(Scenes.Command("Buy2"));
        Assert.Equal(10, BaseClass.piety);
        Assert.True(BaseClass.unlockedRunes[1]);
        Assert.Equal("rune 2 bright", Picture("Picture2"));
        Assert.Equal("rune 2", Picture("Rune2"));
        Assert.Equal("Upgrade(150)", Label("Buy2"));
        // The test expects Buy3 to be refused at a piety of 10, so Command reports that nothing
        // could be clicked.
        Assert.False(Scenes.Command("Buy3"));
        BaseClass.piety = 1000;
        // One frame lets the scripts see the new piety before Buy2 is clicked again.
        Scenes.Run();
        Assert.True(Scenes.Command("Buy2"));
        Assert.Equal("Max level", Label("Buy2"));
        Assert.False(Scenes.Command("Buy2"));
    }

    [Fact]
    public void OnlyAnUnlockedPickedRuneGoesIntoTheClickedSlotOnce()
    {
        Load("DemoScene");
        Scenes.Command("Shop");
        // Rune 2 is picked while it is still locked, so Slot1 keeps rune index 0; after Buy2 that
        // same pick fills Slot5, and Slot6, clicked without a new pick, stays at 0.
        Scenes.Command("Rune2");
        Scenes.Command("Slot1");
        Assert.Equal(0, BaseClass.leftEquipped[0]);
        Assert.Equal("rune 1", Picture("Slot1"));
        Scenes.Command("Buy2");
        Scenes.Command("Slot5");
        Assert.Equal(1, BaseClass.rightEquipped[0]);
        Assert.Equal("rune 2", Picture("Slot5"));
        Scenes.Command("Slot6");
        Assert.Equal(0, BaseClass.rightEquipped[1]);
        Assert.Equal("rune 1", Picture("Slot6"));
        Scenes.Command("Rune2");
        Scenes.Command("Slot1");
        Assert.Equal(1, BaseClass.leftEquipped[0]);
        Assert.Equal("rune 2", Picture("Slot1"));
    }

    [Fact]
    public void LeftRuneStepsDownAndRightRuneStepsUpWithWrapAround()
    {
        Load("DemoScene");
        // Left steps down from 0 and wraps to 3; right steps 0, 1, 2, 3 and wraps back to 0, which
        // the test expects to show "rune position 4".
        Assert.True(Scenes.Command("LeftRune"));
        Assert.Equal(3, BaseClass.currentLeftRune);
        Assert.Equal("rune position 4", Picture("LeftRune"));
        Scenes.Command("RightRune");
        Assert.Equal(1, BaseClass.currentRightRune);
        Assert.Equal("rune position 1", Picture("RightRune"));
        Scenes.Command("RightRune");
        Scenes.Command("RightRune");
        Scenes.Command("RightRune");
        Assert.Equal(0, BaseClass.currentRightRune);
        Assert.Equal("rune position 4", Picture("RightRune"));
    }

    [Fact]
    public void CastEndsTheDayAddsBelieversAfterDamageAndSwapsDayAndNight()
    {
        Load("DemoScene");
        BaseClass.day = 6;
        Part<HereticsOfArcaEvent>("Heretics").Generate(3);
        // Click runs no frame, so the buttons can be seen turned off while the cast is still under
        // way; Run then plays it to the end.
        Assert.True(Scenes.Click("Cast"));
        Assert.False(Part<Button>("LeftRune").interactable || Part<Button>("RightRune").interactable || Part<Button>("Cast").interactable);
        Scenes.Run();
        Assert.True(Part<Button>("LeftRune").interactable && Part<Button>("RightRune").interactable && Part<Button>("Cast").interactable);
        Assert.Equal(7, BaseClass.day);
        // 60 + 14: the piety the test expects after the cast.
        Assert.Equal(60 + 14, BaseClass.piety);
        Assert.Equal(1.5f, Part<Light>("_SceneLight").intensity);
        Scenes.Command("Cast");
        // A second cast is expected to put the light back to its starting intensity of 4.
        Assert.Equal(4f, Part<Light>("_SceneLight").intensity);
    }

    [Fact]
    public void DisastersStrikeAndEndThroughTheDay()
    {
        Load("DemoScene");
        BaseClass.day = 5;
        Scenes.Command("Cast");
        Assert.True(VampireHauntEvent.sustain > 0);

        // Each case reloads the scene so that it starts from freshly built objects.
        Load("DemoScene");
        BaseClass.day = 6;
        Part<ScarletDustStormEvent>("ScarletDustStorm").Generate(1);
        Assert.True(Shown("Scarlet dust"));
        Scenes.Command("Cast");
        Assert.Equal(0, ScarletDustStormEvent.sustain);
        Assert.Equal(16, BaseClass.believers);
        Assert.False(Shown("Scarlet dust"));

        Load("DemoScene");
        BaseClass.day = 6;
        Part<EarthQuakeEvent>("Earthquake").Generate();
        Scenes.Command("Cast");
        Assert.False(BaseClass.LOSE || Shown("LosePanel"));
        Scenes.Command("Cast");
        Assert.True(BaseClass.LOSE && Shown("LosePanel"));

        Load("DemoScene");
        BaseClass.day = 6;
        Scenes.Command("Shop");
        Scenes.Command("Buy2");
        Scenes.Command("Rune2");
        Scenes.Command("Slot2");
        Scenes.Command("Shop");
        Part<BlizzardStormEvent>("Blizzard").Generate();
        Scenes.Command("Cast");
        // 25 + 2 - 1: the village count the test expects when the blizzard strikes while rune 2
        // sits in Slot2.
        Assert.Equal(25 + 2 - 1, BaseClass.villagers);
    }

    [Fact]
    public void TheHudShowsTheVillageTheCountersAndWhatTheDayBrought()
    {
        Load("DemoScene");
        BaseClass.day = 6;
        Scenes.Command("Cast");
        ScarletDustStormEvent.sustain = 1;
        BlizzardStormEvent.sustain = 2;
        HungerEvent.sustain = 3;
        EarthQuakeEvent.sustain = 4;
        HereticsOfArcaEvent.sustain = 5;
        DemonEvent.sustain = 6;
        VampireHauntEvent.sustain = 7;
        SwarmOfLocustEvent.sustain = 8;
        // One frame lets the HUD read the counters that were just set.
        Scenes.Run();
        Assert.Equal("Day:7\nB/V:15/27\nPiety:75\nScarlet Storm:1\nBlizzard Storm:2\nHunger:3\nEarthquake:4\n"
            + "Heretics:5\nDemons:6\nVampires:7\nLocust:8\n", Part<Text>("Citizens").text);
        Assert.Equal("Good news!No new events today.\n\n\n\n\n", Part<Text>("Events").text);
    }

    [Fact]
    public void MovingTheMouseTurnsTheCameraAndPitchStopsAtSixty()
    {
        Load("DemoScene");
        Transform camera = GameObject.Find("Camera").transform;
        // Expected x 30 and y 45 for this movement; the next, larger upward move stops the pitch
        // at 60.
        Assert.True(Scenes.Command("mouse 3 -2"));
        Assert.Equal((30f, 45f), (camera.localEulerAngles.x, camera.localEulerAngles.y));
        Scenes.Command("mouse 0 -10");
        Assert.Equal(60f, camera.localEulerAngles.x);
        Scenes.Command("mouse 0 20");
        // A pitch of -60 is read back as 300, since -60 % 360 is -60 and Wrap adds 360.
        Assert.Equal(300f, camera.localEulerAngles.x);
    }

    [Fact]
    public void ANewGameAfterALostOneStartsLikeTheFirst()
    {
        Load("DemoScene");
        Scenes.Command("Shop");
        Scenes.Command("Buy2");
        Scenes.Command("Rune2");
        Scenes.Command("Slot1");
        Scenes.Command("LeftRune");
        // The whole path back goes through buttons: the game is lost, then Menu, Exit to the
        // title, and Start for a new game.
        BaseClass.Lose("lost");
        Scenes.Command("Menu");
        Scenes.Command("Exit");
        Scenes.Command("Start");
        Assert.False(Shown("LosePanel"));
        // The test expects a new game to keep only rune 1 unlocked and to leave all four left
        // slots at 0.
        Assert.Equal(new[] { true, false, false, false, false, false, false, false }, BaseClass.unlockedRunes);
        Assert.Equal(new int[4], BaseClass.leftEquipped);
        Assert.Equal(0, BaseClass.currentLeftRune);
    }
}
