/*
 * Checks the tractor's plow, seed and harvest colliders and the snapping of farms and objects to
 * their spots, on farms built from saves. Each test writes counts and scales through SaveGame,
 * starts GamePlay, then plays touch and wait commands and compares two-decimal strings. Together
 * the tool tests pin down which sizes each tool accepts. A field answers only the plow, and only
 * from 0.01. A sunflower is plowed from 0.01 to 0.02 and seeded from 0.02 to 0.5. Harvest leaves
 * one at 0.5 alone.
 */
using System.Linq;
using UnityEngine;
using WellaroGames.SaveGameFree;
using Xunit;

public class FarmingTests : GameTest
{
    /// <summary>
    /// A saved farm with one field and the sunflower field placed, at the given scales.
    /// </summary>
    static void StartFarm(float field, float sunflower)
    {
        SaveGame.Save("FieldCount", 1);
        SaveGame.Save("SunFlower", 1);
        SaveScale("FieldGround1", field);
        SaveScale("Sunflower1", sunflower);
        Start();
        Play("wait 0.1");
    }

    [Fact]
    public void PlowGrowsAFreshFieldAtOnceWithParticlesThatVanish()
    {
        StartFarm(0.01f, 1f);
        Play("touch RedTractor/CollisionPlow FieldGround1");
        Assert.Equal("(1.00, 1.00, 1.00)", Scale("FieldGround1"));
        Assert.NotNull(Find("Particles(Clone)"));
        Play("wait 5");
        Assert.Null(Find("Particles(Clone)"));
    }

    [Fact]
    public void PlowGrowsAFreshSunflowerAndItsScaleIsKept()
    {
        StartFarm(1f, 0.01f);
        Play("touch RedTractor/CollisionPlow Sunflower1", "wait 0.2");
        // The plowed size is saved at once, before any quit, and comes back after the restart.
        Assert.Equal("(0.02, 0.02, 0.02)", Scale("Sunflower1"));
        Assert.Equal("(0.02, 0.02, 0.02)", Saved("Sunflower1"));
        Restart();
        Assert.Equal("(0.02, 0.02, 0.02)", Scale("Sunflower1"));
    }

    [Fact]
    public void PlowLeavesGrownFieldsAndOtherPartsAlone()
    {
        StartFarm(0.5f, 0.02f);
        Play("touch RedTractor/CollisionPlow FieldGround1", "touch RedTractor/CollisionPlow Sunflower1", "wait 0.3");
        Assert.Equal("(0.50, 0.50, 0.50)", Scale("FieldGround1"));
        Assert.Equal("(0.02, 0.02, 0.02)", Scale("Sunflower1"));
        Assert.Null(Find("Particles(Clone)"));
        // Set back to the fresh size, the field still ignores the seed and harvest colliders, so
        // only the plow acts on it.
        Find("FieldGround1").transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Play("touch RedTractor/CollisionSeed FieldGround1", "touch RedTractor/CollisionHarvest FieldGround1");
        Assert.Equal("(0.01, 0.01, 0.01)", Scale("FieldGround1"));
    }

    [Fact]
    public void SeedingGrowsASunflowerOnlyFromPlowedSize()
    {
        StartFarm(1f, 0.02f);
        Play("touch RedTractor/CollisionSeed Sunflower1", "wait 0.2");
        Assert.Equal("(0.50, 0.50, 0.50)", Scale("Sunflower1"));
        Find("Sunflower1").transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Play("touch RedTractor/CollisionSeed Sunflower1", "wait 0.2");
        Assert.Equal("(0.01, 0.01, 0.01)", Scale("Sunflower1"));
    }

    [Fact]
    public void HarvestingCutsOnlyAGrownSunflower()
    {
        StartFarm(1f, 0.5f);
        Play("touch RedTractor/CollisionHarvest Sunflower1");
        Assert.Equal("(0.50, 0.50, 0.50)", Scale("Sunflower1"));
        Assert.Null(Find("Particles(Clone)"));
        // Sunflower2 has no saved scale, so it starts from the scene's own, and harvesting cuts it
        // to 0.01 with particles at its position.
        Play("touch RedTractor/CollisionHarvest Sunflower2");
        Assert.Equal("(0.01, 0.01, 0.01)", Scale("Sunflower2"));
        Assert.Equal(Position("Sunflower2"), Position("Particles(Clone)"));
    }

    [Fact]
    public void AFarmSnapsToItsSpotOnceEver()
    {
        SaveGame.Save("FarmCount", 2);
        Start();
        Play("click ManageObjectsPosition.FarmPosition", "touch Farm1 FarmSpot1/FarmPosition", "wait 0.5");
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Farm1"));
        // Half a second after the touch the farm has not moved yet, and the notice's y is
        // somewhere from 0 to 905.
        Assert.InRange(Find("PlacingNotice").transform.localPosition.y, 0f, 905f);
        Play("wait 1");
        Assert.Equal(Position("FarmSpot1/FarmPosition"), Position("Farm1"));
        Assert.Equal(Find("FarmSpot1/FarmPosition").transform.eulerAngles.ToString(), Find("Farm1").transform.eulerAngles.ToString());
        Assert.False(Find("Marker").activeSelf);
        Assert.Equal(Position("FarmSpot1/FarmPosition"), Saved("Farm1"));
        Play("wait 1");
        Assert.Equal(906f, Find("PlacingNotice").transform.localPosition.y);
        Assert.Equal(1, SaveGame.Load("TriggerValueF1", 0));
        // After the restart the farm reloads at the spot. Once moved to (3, 0, 3), a new touch no
        // longer snaps it, with TriggerValueF1 saved as 1.
        Restart();
        Assert.Equal(Position("FarmSpot1/FarmPosition"), Position("Farm1"));
        Find("Farm1").transform.position = new Vector3(3f, 0f, 3f);
        Play("touch Farm1 FarmSpot1/FarmPosition", "wait 2");
        Assert.Equal("(3.00, 0.00, 3.00)", Position("Farm1"));
    }

    [Fact]
    public void AFarmIgnoresASpotOfAnotherTag()
    {
        SaveGame.Save("FarmCount", 2);
        Start();
        // Crossed touches move neither farm; a farm snaps only to its matching spot.
        Play("touch Farm1 FarmSpot2/FarmPosition", "touch Farm2 FarmSpot1/FarmPosition", "wait 2");
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Farm1"));
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Farm2"));
        Play("touch Farm2 FarmSpot2/FarmPosition", "wait 2");
        Assert.Equal(Position("FarmSpot2/FarmPosition"), Position("Farm2"));
    }

    [Fact]
    public void AnObjectSlidesOntoItsSameNamedSlotOnce()
    {
        Start();
        Play("touch Bench grass", "wait 1");
        Assert.Equal("(0.00, 0.00, 0.00)", Position("Bench"));
        // At 0.5 s the bench's save is not yet at the slot. By 1 s the bench has arrived, been
        // saved there and had its collider turned off.
        Play("touch Bench Slots/Bench", "wait 0.5");
        Assert.NotEqual(Position("Slots/Bench"), Saved("Bench"));
        Play("wait 0.5");
        Assert.Equal(Position("Slots/Bench"), Position("Bench"));
        Assert.Equal(Position("Slots/Bench"), Saved("Bench"));
        Assert.False(Find("Bench").GetComponent<BoxCollider>().enabled);
    }
}
