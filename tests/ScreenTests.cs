/*
 * Checks the loading screen, the menu tutorial, sliding panels and submenus, home placement, the
 * friend-farm panel, the spinner and the waypoint gizmos. Each test starts a scene, plays clicks
 * and waits, and asserts on transforms, enabled flags, log text and saved keys. AnimValue links
 * two tests: the tutorial saves it as 1, and the submenu test saves 1 first to start past the
 * tutorial.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WellaroGames.SaveGameFree;
using Xunit;

public class ScreenTests : GameTest
{
    /// <summary>
    /// Reads how full the LoadingFill image is, from 0 to 1.
    /// </summary>
    static float Fill()
    {
        return Find("LoadingFill").GetComponent<Image>().fillAmount;
    }

    [Fact]
    public void LoadingHidesTheBannerSpinsFillsAndHoldsGamePlayUntilTheBarIsFull()
    {
        string log = Logged(() => Start("LoadingScene"));
        Assert.Contains("Ad banner hidden", log);
        float turn = Find("LoadingCircle").transform.eulerAngles.z;
        Play("wait 1");
        // The expected turn is -100 degrees per second over the wait plus one FrameLength. If
        // FrameLength were 0.02, the expected turn would be -102 degrees. The comparison uses
        // three decimals.
        Assert.Equal(-100f * (1f + Program.FrameLength), Find("LoadingCircle").transform.eulerAngles.z - turn, 3);
        Play("wait 6");
        Assert.Equal("LoadingScene", EngineLoop.ActiveScene);
        // Seven seconds in, the scene must still be LoadingScene, with the bar filled to between
        // 0.01 and 0.99.
        Assert.InRange(Fill(), 0.01f, 0.99f);
        Play("wait 4");
        // By eleven seconds GamePlay is active: the Loading object is gone and the game scene's
        // grass exists.
        Assert.Equal("GamePlay", EngineLoop.ActiveScene);
        Assert.Null(Find("Loading"));
        Assert.NotNull(Find("grass"));
    }

    [Fact]
    public void TheTutorialLeadsButtonByButtonThenSavesThatItIsDone()
    {
        Start();
        Button[] buttons = Enumerable.Range(1, 3).Select(i => Find("MenuButton" + i).GetComponent<Button>()).ToArray();
        // Only the first menu button starts enabled. Each tutorial step moves the enabled flag and
        // the highlight on to the next button.
        Assert.Equal(new[] { true, false, false }, buttons.Select(b => b.enabled));
        Assert.True(Find("Highlight1").activeSelf);
        Play("wait 0.1");
        Assert.True(Find("Highlight1").transform.localScale.x < 1f);
        Play("click ObjectsManager.ShowChildImage TreeMenu");
        Assert.Equal(new[] { false, true, false }, buttons.Select(b => b.enabled));
        Assert.False(Find("Highlight1").activeSelf);
        Assert.True(Find("Highlight2").activeSelf);
        // LeftPanel is clicked twice, open then closed, before every button is unlocked and the
        // tutorial window reaches x 0.
        Play("click ObjectsManager.ShowLeftSideContents LeftPanel", "click ObjectsManager.ShowLeftSideContents LeftPanel", "wait 1");
        Assert.All(buttons, b => Assert.True(b.enabled));
        Assert.False(Find("Highlight3").activeSelf);
        Assert.Equal(0f, Find("TutorialWindow").transform.localPosition.x);
        // AnimValue 1 is the saved mark of a finished tutorial. After Restart all buttons stay
        // enabled and Highlight1 stays hidden.
        Assert.Equal(1, SaveGame.Load("AnimValue", 0));
        Play("click Tutorial.OkNow", "wait 1");
        Assert.False(Find("TutorialWindow").activeSelf);
        Assert.True(Find("DriveControls").activeSelf);
        Restart();
        Assert.All(buttons, b => Assert.True(b.enabled));
        Assert.False(Find("Highlight1").activeSelf);
    }

    [Fact]
    public void OneSubmenuAtATimeAndThePanelsSlideWithTheirArrows()
    {
        SaveGame.Save("AnimValue", 1);
        Start();
        Play("click ObjectsManager.ShowChildImage TreeMenu", "wait 0.2");
        Assert.Equal("(1.00, 1.00, 1.00)", Scale("TreeMenu"));
        Play("click ObjectsManager.ShowChildImage HouseMenu", "wait 0.2");
        // Opening HouseMenu closes TreeMenu and scales it back to zero, so only one submenu is
        // open at a time.
        Assert.False(Find("TreeMenu").activeSelf);
        Assert.Equal("(0.00, 0.00, 0.00)", Scale("TreeMenu"));
        Assert.True(Find("HouseMenu").activeSelf);
        Play("click ObjectsManager.ShowLeftSideContents LeftPanel", "click ObjectsManager.ShowDownSideContents DownPanel", "wait 0.3");
        Assert.False(Find("HouseMenu").activeSelf);
        Assert.Equal("(178.00, 0.00, 0.00)", Position("LeftPanel"));
        Assert.Equal("(0.00, 0.00, 90.00)", Find("LeftArrow").transform.eulerAngles.ToString());
        Assert.Equal("(0.00, -437.00, 0.00)", Position("DownPanel"));
        // A second LeftPanel click moves the panel from x 178 back to -6 and turns its arrow from
        // 90 to -90 degrees.
        Play("click ObjectsManager.ShowLeftSideContents LeftPanel", "wait 0.3");
        Assert.Equal("(-6.00, 0.00, 0.00)", Position("LeftPanel"));
        Assert.Equal("(0.00, 0.00, -90.00)", Find("LeftArrow").transform.eulerAngles.ToString());
        // Plowing moves DownPanel on to y -642, hides PlowButton, and shows PlaceButton and the
        // drive controls. Placing reverses those three.
        Play("click ObjectsManager.Plowing", "wait 0.3");
        Assert.Equal("(0.00, -642.00, 0.00)", Position("DownPanel"));
        Assert.Equal("(0.00, 0.00, -90.00)", Find("DownArrow").transform.eulerAngles.ToString());
        Assert.False(Find("PlowButton").activeSelf);
        Assert.True(Find("PlaceButton").activeSelf && Find("DriveControls").activeSelf);
        Play("click ObjectsManager.Placing");
        Assert.True(Find("PlowButton").activeSelf);
        Assert.False(Find("PlaceButton").activeSelf || Find("DriveControls").activeSelf);
    }

    [Fact]
    public void AHomeMovesAndTurnsToItsSpotAndTheWindowIsPutBack()
    {
        Start();
        // The home should take HomeSpot's position with a 45 degree turn about y, be saved there,
        // and still be there after Restart.
        Play("click PlaceHome.PlaceOnExactPosition Cottage HomeSpot", "click PlaceHome.PlaceNow", "wait 0.3");
        Assert.Equal(Position("HomeSpot"), Position("Cottage"));
        Assert.Equal("(0.00, 45.00, 0.00)", Find("Cottage").transform.eulerAngles.ToString());
        Assert.False(Find("HomeWindow").activeSelf);
        Assert.Equal(906f, Find("HomeWindow").transform.localPosition.y);
        Assert.Equal(Position("HomeSpot"), Saved("Cottage"));
        Restart();
        Assert.Equal(Position("HomeSpot"), Position("Cottage"));
    }

    [Fact]
    public void TheFriendFarmPanelGrowsAndShrinks()
    {
        Start();
        Play("click Help.ShowFriendFarm FriendFarm", "wait 0.7");
        Assert.Equal("(1.00, 1.00, 1.00)", Scale("FriendFarm"));
        Play("click Help.HidFriendFarm FriendFarm", "wait 0.3");
        Assert.Equal("(0.00, 0.00, 0.00)", Scale("FriendFarm"));
    }

    [Fact]
    public void TheSpinnerTurnsAHundredDegreesASecondAboutMinusZ()
    {
        Start();
        float turn = Find("Spinner").transform.eulerAngles.z;
        Play("wait 2");
        Assert.Equal(-100f * (2f + Program.FrameLength), Find("Spinner").transform.eulerAngles.z - turn, 3);
    }

    [Fact]
    public void TheNameChangerLogsThatItLoaded()
    {
        Assert.Contains("Name Changer Loaded", Logged(() => Start()));
    }

    [Fact]
    public void APointIsUnassignedAfterStart()
    {
        Start();
        Assert.False(Find("Point").GetComponent<Ponit>().Assigned);
    }

    [Fact]
    public void TheGizmosJoinEachWayPointToTheOneBefore()
    {
        Start();
        string[] gizmos = Logged(() => Play("gizmos")).Split('\n').Where(l => l.StartsWith("Gizmos")).ToArray();
        // Three waypoints give two line-and-sphere pairs. Each red line runs from the previous
        // point to the current one, and a sphere of radius 0.3 marks the current point, so the
        // first point at (2, 0, 1) gets no sphere.
        Assert.Equal(new[]
        {
            "Gizmos line (2.00, 0.00, 1.00) to (4.00, 0.00, 2.00) RGBA(1, 0, 0, 1)",
            "Gizmos wire sphere at (4.00, 0.00, 2.00) radius 0.3 RGBA(1, 0, 0, 1)",
            "Gizmos line (4.00, 0.00, 2.00) to (6.00, 0.00, 3.00) RGBA(1, 0, 0, 1)",
            "Gizmos wire sphere at (6.00, 0.00, 3.00) radius 0.3 RGBA(1, 0, 0, 1)",
        }, gizmos);
        Assert.Equal(3, Find("Path").GetComponent<WayPoints>().paht_objs.Count);
    }
}
