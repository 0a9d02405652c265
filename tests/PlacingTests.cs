/*
 * Checks placing by a tap on a grass point followed by a click on a shop button. It covers pooled
 * items, one-of-a-kind fields, the two tractors, the spot marker and reloading a built farm. Every
 * command is followed by one frame, so asserts see its result at once. A placed item is expected
 * at the tapped point as (x, 0, y), saved there, and counted under its SaveGame key.
 */
using UnityEngine;
using WellaroGames.SaveGameFree;
using Xunit;

public class PlacingTests : GameTest
{
    /// <summary>
    /// Each row names the shop button under ObjectsManager, the item name numbered from 1, and the
    /// SaveGame key that counts placements. The house rows use the item name itself as that key.
    /// </summary>
    static readonly string[][] pools =
    {
        new[] { "PlanceNewConeTree", "ConeTree", "ConeTreeCounter" },
        new[] { "PlanceHorizantalEdges", "Edge", "HorizantalEdgeCounter" },
        new[] { "PlanceWaterTank", "WaterTank", "WaterTankCounter" },
        new[] { "PlanceWaterMill", "WaterMill", "WaterMillCounter" },
        new[] { "PlanceWaterBarrel", "WaterBarrel", "WaterBarrelCounter" },
        new[] { "PlanceWell", "Well", "WellCount" },
        new[] { "PlanceFarmSelo", "FarmSelo", "FarmSeloCount" },
        new[] { "PlanceOneHouses", "OneHouse", "OneHouse" },
        new[] { "PlanceSecondHouses", "SecondHouse", "SecondHouse" },
        new[] { "PlanceThirdHouses", "ThirdHouse", "ThirdHouse" },
        new[] { "PlanceFarm", "Farm", "FarmCount" },
        new[] { "PlanceBarn", "Barn", "BarnCount" },
        new[] { "PlanceChicken", "Chicken", "ChickenCount" },
        new[] { "PlanceSheep", "Sheep", "SheepCount" },
        new[] { "PlanceCow", "Cow", "CowCount" },
        new[] { "PlanceCharacter", "Character", "CharacterCount" },
        new[] { "PlanceField", "Field", "FieldCount" },
        new[] { "PlancePlane", "Plane", "PlaneCount" },
        new[] { "PlanceGrassField", "GrassField", "GrassFieldCount" },
    };

    [Fact]
    public void EachPoolShowsItsNextItemAtTheTappedGrassAndSavesIt()
    {
        Start();
        for (int i = 0; i < pools.Length; i++)
        {
            // Each pool gets its own grass point so a position cannot be left over from an earlier
            // pool: i = 0 taps -45 and i = 18 taps 45, always at y 10.
            int x = i * 5 - 45;
            Play("tap " + x + " 10", "click ObjectsManager." + pools[i][0] + " ItemButton");
            string item = pools[i][1] + "1";
            Assert.True(Find(item).activeSelf, item);
            Assert.Equal("(" + x + ".00, 0.00, 10.00)", Position(item));
            Assert.Equal(Position(item), Saved(item));
            Assert.Equal(1, SaveGame.Load(pools[i][2], 0));
            // One click shows only the first item of a pool; the second stays inactive.
            Assert.False(Find(pools[i][1] + "2").activeSelf);
        }
    }

    [Fact]
    public void APoolHoldsOneItemLessThanItsLengthThenWarnsWithItsMessage()
    {
        Start();
        Play("tap 5 10", "click ObjectsManager.PlanceField ItemButton", "tap 15 10", "click ObjectsManager.PlanceField ItemButton");
        Assert.True(Find("Field2").activeSelf);
        // The third field is refused: Field3 stays inactive and FieldCount stays 2. The warning
        // message sits at (382, -190) after 0.5 s and at (1460, -190) after 4.5 s more.
        Play("tap 25 10", "click ObjectsManager.PlanceField ItemButton", "wait 0.5");
        Assert.False(Find("Field3").activeSelf);
        Assert.Equal(2, SaveGame.Load("FieldCount", 0));
        Assert.Equal("No more fields are available", Find("WarningText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("(382.00, -190.00, 0.00)", Position("WarningMessage"));
        Play("wait 4.5");
        Assert.Equal("(1460.00, -190.00, 0.00)", Position("WarningMessage"));
    }

    [Fact]
    public void ATapThatMissesTheGrassStillUsesAnItemButPlacesNothing()
    {
        Start();
        // A tap at (80, 80) misses the grass. The counter still rises and ConeTree1 is shown, but
        // it stays at the origin with no save, so Saved gives its default.
        Play("tap 80 80", "click ObjectsManager.PlanceNewConeTree ItemButton");
        Assert.Equal(1, SaveGame.Load("ConeTreeCounter", 0));
        Assert.True(Find("ConeTree1").activeSelf);
        Assert.Equal("(0.00, 0.00, 0.00)", Position("ConeTree1"));
        Assert.Equal("(-1.00, -1.00, -1.00)", Saved("ConeTree1"));
    }

    [Fact]
    public void TheMarkerStepsThroughEachKindOfSpotAndHides()
    {
        Start();
        string[][] kinds =
        {
            new[] { "EdgePositions", "EdgeSpot" }, new[] { "House1Position", "House1Spot" }, new[] { "House2Position", "House2Spot" },
            new[] { "House3Position", "House3Spot" }, new[] { "BarnPosition", "BarnSpot" },
        };
        foreach (string[] kind in kinds)
        {
            // Two clicks of one kind put the marker on spot 2, so each click steps one spot on.
            // One FarmPosition click puts it on farm spot 1.
            Play("click ManageObjectsPosition." + kind[0], "click ManageObjectsPosition." + kind[0]);
            Assert.Equal(Position(kind[1] + "2"), Position("Marker"));
            Assert.True(Find("Marker").GetComponent<bl_Hud>().IsShown);
        }
        Play("click ManageObjectsPosition.FarmPosition");
        Assert.Equal(Position("FarmSpot1/FarmPosition"), Position("Marker"));
        Play("click ManageObjectsPosition.HidAllPositions");
        Assert.False(Find("Marker").activeSelf);
        Assert.False(Find("Marker").GetComponent<bl_Hud>().IsShown);
    }

    [Fact]
    public void ASingleFieldShowsOnceAndIsRefusedTheSecondTime()
    {
        Start();
        string[][] singles =
        {
            new[] { "PlanceSunFlowerField", "SunFlowerField", "SunFlower", "You can use only one field for sunflowers" },
            new[] { "PlanceSugar", "SugarCaneField", "SugarCane", "You can use only one field for sugar cane" },
            new[] { "PlanceRice", "RicePaddy", "RiceField", "You can use only one field for rice" },
            new[] { "PlanceRamps", "Ramp", "RampValue", "You can use only one ramp equipment" },
        };
        for (int i = 0; i < singles.Length; i++)
        {
            Play("tap " + (i * 10 - 30) + " 10", "click ObjectsManager." + singles[i][0] + " ItemButton");
            Assert.True(Find(singles[i][1]).activeSelf);
            Assert.Equal("(" + (i * 10 - 30) + ".00, 0.00, 10.00)", Position(singles[i][1]));
            Assert.Equal(1, SaveGame.Load(singles[i][2], 0));
            // The retry taps another point, so an unchanged position shows the second click was
            // refused rather than placed again in the same spot.
            Play("tap 40 40", "click ObjectsManager." + singles[i][0] + " ItemButton");
            Assert.Equal(singles[i][3], Find("WarningText").GetComponent<UnityEngine.UI.Text>().text);
            Assert.Equal("(" + (i * 10 - 30) + ".00, 0.00, 10.00)", Position(singles[i][1]));
        }
    }

    [Fact]
    public void OnlyOneTractorShowsAndTheNextStartFindsItWhereItWasPlaced()
    {
        Start();
        Play("tap 20 -20", "click ObjectsManager.PlanceGreem ItemButton");
        Assert.True(Find("GreenTractor").activeSelf);
        Assert.False(Find("RedTractor").activeSelf);
        Assert.Equal("(20.00, 0.00, -20.00)", Saved("GreenTractor"));
        Play("tap -20 -20", "click ObjectsManager.PlanceRed ItemButton");
        Assert.True(Find("RedTractor").activeSelf);
        Assert.False(Find("GreenTractor").activeSelf);
        // Reset here runs without the quit broadcast that Restart sends, so RedTractor's position
        // must already have been saved when it was placed.
        EngineLoop.Reset();
        Start();
        Assert.Equal("(-20.00, 0.00, -20.00)", Position("RedTractor"));
    }

    [Fact]
    public void TheFarmComesBackAsItWasPlaced()
    {
        Start();
        Play("tap 5 10", "click ObjectsManager.PlanceNewConeTree ItemButton", "tap -30 10", "click ObjectsManager.PlanceSunFlowerField ItemButton");
        // Harvesting Sunflower1 cuts it to 0.01, which the reload keeps, while the untouched
        // Sunflower2 comes back at 1.
        Play("tap 15 10", "click ObjectsManager.PlanceField ItemButton", "touch RedTractor/CollisionHarvest Sunflower1");
        Play("tap -10 -30", "click ObjectsManager.PlanceRice ItemButton", "tap 0 -30", "click ObjectsManager.PlanceRamps ItemButton");
        Restart();
        Assert.Equal("(15.00, 0.00, 10.00)", Position("Field1"));
        Assert.Equal("(1.00, 1.00, 1.00)", Scale("FieldGround1"));
        Assert.True(Find("ConeTree1").activeSelf);
        Assert.Equal("(5.00, 0.00, 10.00)", Position("ConeTree1"));
        Assert.False(Find("ConeTree2").activeSelf);
        Assert.True(Find("SunFlowerField").activeSelf);
        Assert.True(Find("RicePaddy").activeSelf);
        Assert.True(Find("Ramp").activeSelf);
        Assert.Equal("(0.01, 0.01, 0.01)", Scale("Sunflower1"));
        Assert.Equal("(1.00, 1.00, 1.00)", Scale("Sunflower2"));
    }
}
