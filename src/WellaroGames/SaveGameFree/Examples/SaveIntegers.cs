/*
 * Writes integers into the save store through SaveGame.Save, each under its own fixed string key,
 * one per kind of placed object, plus tractors and ResetGame's first-run flag. Each call
 * overwrites the value last stored under its key. Code that loads these values must use the same
 * key strings, as ResetGame does with ResetValueForField. Start looks up the ObjectsManager on the
 * same GameObject.
 */
using UnityEngine;
using DG.Tweening;


namespace WellaroGames.SaveGameFree.Examples
{ public class SaveIntegers : MonoBehaviour {

        



        int treeCount;
        int hEdgesCount;
        int waterTankCount;
        int waterMillCount;
        int waterBarrelCount;
        int wellCount;
        int farmSeloCount;
        int oneHouseCount;
        int secondHouseCount;
        int thirdHouseCount;
        int farmCount;
        int barnCount;
        int chikenCount;
        int sheepCount;
        int cowCount;
        int characterCount;
        int fieldCount;
        int planeCount;
        int grassFieldCount;
        int sunFlowerCount;
        int sugarCanCount;
        int riceCount;
        int rampCount;
        int redTractorCount;
        int greenTractorCount;

        int resetValueForFields;
        int resetValueTwo;
        int resetValueThree;


        ObjectsManager objectsManager;
	void Start () {

        // GetComponent returns null when this GameObject has no ObjectsManager, and the field then
        // stays null.
        objectsManager = this.gameObject.GetComponent<ObjectsManager>();

        }

    /// <summary>
    /// Stored under ConeTreeCounter, and the value is saved as given, with no range check, so 0 and
    /// negative counts are stored too.
    /// </summary>
    public void SaveConeTreesCount(int counter)
    {
        SaveGame.Save<int>("ConeTreeCounter", counter);
    }
    public void SaveHorizantalEdgesCount(int counter)
    {
        SaveGame.Save<int>("HorizantalEdgeCounter", counter);
    }
    public void SaveWaterTankCount(int counter)
    {
        SaveGame.Save<int>("WaterTankCounter", counter);
    }

    public void SaveWaterMillCounter(int counter)
    {
        SaveGame.Save<int>("WaterMillCounter", counter);
    }
    public void SaveWaterBarrelCounter(int counter)
    {
        SaveGame.Save<int>("WaterBarrelCounter", counter);
    }

    public void SaveWellCount(int counter)
    {
        SaveGame.Save<int>("WellCount", counter);
    }

    public void SaveFarmSeloCount(int counter)
    {
        SaveGame.Save<int>("FarmSeloCount", counter);
    }
    /// <summary>
    /// The house keys have no Count or Counter suffix, and other keys mix both endings, so loaders
    /// must copy each key string exactly.
    /// </summary>
    public void SaveOneHouseCount(int counter)
    {
        SaveGame.Save<int>("OneHouse", counter);
    }

    public void SaveSecondHouseCount(int counter)
    {
        SaveGame.Save<int>("SecondHouse", counter);
    }
    public void SaveThirdHouseCount(int counter)
    {
        SaveGame.Save<int>("ThirdHouse", counter);
    }

    public void SaveFarmCount(int counter)
    {
        SaveGame.Save<int>("FarmCount", counter);
    }

    public void SaveBarnCount(int counter)
    {
        SaveGame.Save<int>("BarnCount", counter);
    }

    public void SaveChickenCount(int counter)
    {
        SaveGame.Save<int>("ChickenCount", counter);
    }

    public void SaveSheepCount(int counter)
    {
        SaveGame.Save<int>("SheepCount", counter);
    }
    public void SaveCowCount(int counter)
    {
        SaveGame.Save<int>("CowCount", counter);
    }

    public void SaveCharacterCount(int counter)
    {
        SaveGame.Save<int>("CharacterCount", counter);
    }

    public void SaveFieldCount(int counter)
    {
        SaveGame.Save<int>("FieldCount", counter);
    }
    public void SavePlaneCount(int counter)
    {
        SaveGame.Save<int>("PlaneCount", counter);
    }
    public void SaveGrassFieldCount(int counter)
    {
        SaveGame.Save<int>("GrassFieldCount", counter);
    }

    /// <summary>
    /// Writes the key SunFlowerCount; anything that loads it must use that key.
    /// </summary>
    public void SaveGrassSunFlowerCount(int counter)
    {
        SaveGame.Save<int>("SunFlowerCount", counter);
    }

    public void SaveSugarCount(int counter)
    {
        SaveGame.Save<int>("SugarCount", counter);
    }

    public void SaveRiceCount(int counter)
    {
        SaveGame.Save<int>("RiceCount", counter);
    }

    public void SaveRampCount(int counter)
    {
        SaveGame.Save<int>("RampCount", counter);
    }

    /// <summary>
    /// Each tractor color has its own key, so red and green counts are kept apart.
    /// </summary>
    public void SaveRedTractorCount(int counter)

    {
        SaveGame.Save<int>("RedTractorCount", counter);


    }
    public void SaveGreenTractorCount(int counter)
    {
        SaveGame.Save<int>("GreenTractorCount", counter);
    }


    /// <summary>
    /// ResetGame.Start saves 1 here on a first run, and ResetGame.Yes saves 0, which makes the next
    /// Start show firstParnt again.
    /// </summary>
    public void SaveResetValueForFields(int counter)
    {
        SaveGame.Save<int>("ResetValueForField", counter);
    }




}
}
