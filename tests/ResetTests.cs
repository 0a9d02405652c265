/*
 * Drives the game scene through its reset flows with scripted clicks and waits, then checks scene
 * objects and the SaveGame store after each step. The tests cover the first-run window, the
 * warning that No dismisses, and the Yes path through to QuitApp loading LoadingScene. The keys
 * they seed and read must match the strings the game code uses.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using WellaroGames.SaveGameFree;
using Xunit;

public class ResetTests : GameTest
{
    [Fact]
    public void TheFirstRunWindowShowsOnceAndItsResetShrinksTheFields()
    {
        // A SunFlower value is saved before Start. With it, the first-run window is expected to
        // show and ResetValueForField reads back as 1.
        SaveGame.Save("SunFlower", 1);
        Start();
        Assert.True(Find("FirstRun").activeSelf);
        Assert.Equal(1, SaveGame.Load("ResetValueForField", 0));
        Play("click ResetGame.ResetAllYourData ResetCircle");
        Assert.True(Find("ResetCircle").activeSelf);
        Assert.True(Find("Field1").activeSelf && Find("Field3").activeSelf);
        Play("wait 0.2");
        // After 0.2 seconds Sunflower1 is at scale 0.01, and Sunflower2 already has that scale in
        // its saved value.
        Assert.Equal("(0.01, 0.01, 0.01)", Scale("Sunflower1"));
        Assert.Equal("(0.01, 0.01, 0.01)", Saved("Sunflower2"));
        Play("wait 0.2");
        Assert.Equal("(0.01, 0.01, 0.01)", Saved("FieldGround3"));
        Play("wait 1");
        Assert.False(Find("Field1").activeSelf || Find("Field3").activeSelf);
        Assert.Equal(0f, Find("FirstRun/FirstResetWindow").transform.localPosition.y);
        Assert.Equal(-2000f, Find("FirstRun/WelcomeWindow").transform.localPosition.y);
        // FirstRun is expected to be hidden after Restart, which is how the test checks that the
        // window shows only once.
        Restart();
        Assert.False(Find("FirstRun").activeSelf);
    }

    [Fact]
    public void TheWarningSlidesInAndNoSlidesItOut()
    {
        Start();
        Play("click ResetGame.ShowWarningWindow", "wait 1");
        Assert.True(Find("ResetPanels").activeSelf);
        Assert.Equal(0f, Find("ResetWarning").transform.localPosition.x);
        Play("click ResetGame.No", "wait 1");
        Assert.Equal(1620f, Find("ResetWarning").transform.localPosition.x);
        Assert.False(Find("ResetPanels").activeSelf);
    }

    [Fact]
    public void YesWipesTheFarmLeavesOnlyWhatItResetsAndQuitAppGoesToLoading()
    {
        Start();
        Play("tap 5 10", "click ObjectsManager.PlanceNewConeTree ItemButton", "tap -30 10", "click ObjectsManager.PlanceSunFlowerField ItemButton");
        Play("click ResetGame.ShowWarningWindow", "wait 1", "click ResetGame.Yes");
        // Ordinal order puts uppercase before lowercase, so SunFlowerField ('F') sorts ahead of
        // Sunflower1 ('f') in the expected list.
        string[] saved = Directory.GetFiles(SaveGame.SavePath).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal).ToArray();
        Assert.Equal(new[] { "ConeTree1", "PlowWall", "SunFlowerField", "Sunflower1", "Sunflower2" }, saved);
        Assert.False(Find("ConeTree1").activeSelf || Find("SunFlowerField").activeSelf);
        Assert.Equal("(0.00, 0.00, 0.00)", Saved("ConeTree1"));
        Assert.Equal("(0.00, 0.00, 0.00)", Saved("PlowWall"));
        Assert.Equal("(0.01, 0.01, 0.01)", Saved("Sunflower1"));
        Play("wait 1");
        Assert.Equal(0f, Find("ResetConfirmation").transform.localPosition.x);
        Play("wait 2");
        // The default of -1 makes a missing key fail this check, so passing proves that 0 was
        // actually written.
        Assert.Equal(0, SaveGame.Load("ResetValueForField", -1));
        Assert.Equal(-35f, Find("ResetWarning").transform.localPosition.y);
        Play("click ResetGame.QuitApp", "wait 1");
        Assert.Equal("LoadingScene", EngineLoop.ActiveScene);
        Assert.NotNull(Find("Loading"));
    }
}
