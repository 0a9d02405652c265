/*
 * Checks that values written through SaveGame come back unchanged on the next load, whether
 * written directly or by the SaveIntegers, SavePosition and SaveScaling components. It also checks
 * that scales are written on pause, disable and scene change, and that a missing key yields the
 * caller's default.
 */
using UnityEngine;
using WellaroGames.SaveGameFree;
using WellaroGames.SaveGameFree.Examples;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void WhatIsSavedUnderANameIsWhatTheNextLoadGets()
    {
        Start();
        Find("GameManager").GetComponent<SaveIntegers>().SaveResetValueForFields(7);
        Assert.Equal(7, SaveGame.Load("ResetValueForField", 0));
        SavePosition cottage = Find("Cottage").GetComponent<SavePosition>();
        Find("Cottage").transform.position = new Vector3(1f, 2f, 3f);
        cottage.Save();
        // Moving the cottage away after saving means the following Load, not the earlier position,
        // is what restores (1, 2, 3).
        Find("Cottage").transform.position = new Vector3(9f, 9f, 9f);
        cottage.Load();
        Assert.Equal("(1.00, 2.00, 3.00)", Position("Cottage"));
        // ResetPosition must change the stored position, since the next Load gives the origin
        // rather than (1, 2, 3).
        cottage.ResetPosition();
        cottage.Load();
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Cottage"));
        SaveScaling wall = Find("PlowWall").GetComponent<SaveScaling>();
        Find("PlowWall").transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        wall.SaveScal();
        Find("PlowWall").transform.localScale = new Vector3(2f, 2f, 2f);
        wall.Load();
        Assert.Equal("(0.30, 0.30, 0.30)", Scale("PlowWall"));
    }

    [Fact]
    public void ScalesAreSavedOnPauseDisableAndDestroy()
    {
        Start();
        // Each event gets its own scale (0.4, 0.5 and 0.6), so each saved value shows which event
        // wrote it.
        Find("PlowWall").transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        Play("pause");
        Assert.Equal("(0.40, 0.40, 0.40)", Saved("PlowWall"));
        Find("PlowWall").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        Find("PlowWall").SetActive(false);
        Assert.Equal("(0.50, 0.50, 0.50)", Saved("PlowWall"));
        Find("PlowWall").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        EngineLoop.LoadScene("LoadingScene");
        Assert.Equal("(0.60, 0.60, 0.60)", Saved("PlowWall"));
    }

    [Fact]
    public void AMissingIdentifierGivesTheDefaultAndDeleteAllEmptiesTheFolder()
    {
        // An identifier never saved, even one with brackets and spaces, returns the default 5.
        Assert.Equal(5, SaveGame.Load("Nothing [saved] here", 5));
        SaveGame.Save("Sunflower (2)", 3);
        Assert.Equal(3, SaveGame.Load("Sunflower (2)", 5));
        SaveGame.DeleteAll(SaveGame.SavePath);
        Assert.Equal(5, SaveGame.Load("Sunflower (2)", 5));
    }
}
