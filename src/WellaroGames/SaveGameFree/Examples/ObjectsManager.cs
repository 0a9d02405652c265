/*
 * Shows, hides and places a scene's pre-built farm objects and restores them from saved data.
 * Start reads one saved count per object category, then each Manage method turns on the first
 * count entries of that category's array and turns off the rest. UI buttons call the Plance
 * methods, which raise a count, pass it to the SaveIntegers component and rerun the matching
 * Manage method. When a ray from the mouse hits an object named "grass", they also move the newest
 * object there and save its position under the object's name. Start must run first, because it
 * fetches that component. The other methods drive the menu buttons, two slide-out panels, the
 * plow/place mode switch and a timed warning banner.
 */
using WellaroGames.SaveGameFree.Types;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace WellaroGames.SaveGameFree.Examples
{
    /// <summary>
    /// Needs a SaveIntegers component on the same GameObject. At runtime it also looks up a
    /// Tutorial and a ManageObjectsPosition in the scene with FindObjectOfType, and it uses
    /// Camera.main for every placement ray.
    /// </summary>
    public class ObjectsManager : MonoBehaviour
    {

        [Header("Handling all objects to be activated and hide")]
        public GameObject[] trees;
        /// <summary>
        /// Assigned in Start. Every multi-instance Plance method calls it right after raising a
        /// count, so calling one before Start has run would fail.
        /// </summary>
        private SaveIntegers saveIntegerValues;
        public GameObject[] hrizentalEdges;
        public GameObject[] waterTanks;
        public GameObject[] waterMills;
        public GameObject[] waterBarrels;
        public GameObject[] wells;
        public GameObject[] farmSellos;
        public GameObject[] oneHouses;
        public GameObject[] secondHouses;
        public GameObject[] thirdHouses;
        public GameObject[] farms;
        public GameObject[] barns;
        public GameObject[] chickens;
        public GameObject[] sheeps;
        public GameObject[] cows;
        public GameObject[] characters;
        public GameObject[] fields;
        public GameObject[] planes;
        public GameObject[] grassFields;
        public GameObject sunFlowerField;
        public GameObject sugarCanField;
        public GameObject riceField;
        public GameObject rampEqupment;
        public GameObject redTractor;
        public GameObject greenTractor;
        /// <summary>
        /// Each count is loaded in Start and raised by one per successful Plance call. Because
        /// these are private fields that Unity does not serialize, they start at 0, which is also
        /// the default passed to SaveGame.Load when a key is missing.
        /// </summary>
        private int treeCount;
        private int hEdgesCount;
        private int waterTankCount;
        private int waterMillCount;
        private int waterBarrrelCount;
        private int wellCount;
        private int farmSeloCount;
        private int oneHouseCount;
        private int secondHouseCount;
        private int thirdHouseCount;
        private int farmCount;
        private int barnCount;
        private int chickenCount;
        private int sheepCount;
        private int cowCount;
        private int characterCount;
        private int fieldCount;
        private int planeCount;
        private int grassFieldCount;

        [Header("Warning Window")]
        public GameObject warningWindow;
        public Text warningMessage;

        /// <summary>
        /// These are 0/1 markers for the single-instance fields and the ramp. Each is passed as the
        /// Load default and incremented to 1 just before it is saved, so the stored value is 1 once
        /// the item has been placed.
        /// </summary>
        private int sunFlower;
        private int sugarCane;
        private int riceFieldValue;
        private int rampValue;
        /// <summary>
        /// Nothing in this class ever assigns this field, so it stays 0. A missing "AnimValue" key
        /// therefore loads as 0, and the tutorial-step branches run.
        /// </summary>
        private int animValue;
        /// <summary>
        /// Open/closed state of the left and down panels, flipped by ShowLeftSideContents and
        /// ShowDownSideContents and cleared by Plowing. Because they are public, the Inspector can
        /// set the starting state.
        /// </summary>
        public bool showdLC;
        public bool showDC;
        /// <summary>
        /// Arrow buttons that are rotated to +90 or -90 degrees on Z to match whether their panel
        /// is open.
        /// </summary>
        public GameObject lcButton;
        public GameObject dcButton;
        /// <summary>
        /// Every button in this array is hidden instantly by ShowChildImage, both panel toggles,
        /// Plowing and Placing before they show anything else.
        /// </summary>
        public GameObject[] allButtons;
        /// <summary>
        /// Last panel passed to ShowDownSideContents (and, for the next field,
        /// ShowLeftSideContents). Both stay null until those methods are called, so Plowing checks
        /// for null before sliding the panel shut.
        /// </summary>
        GameObject myContects;
        GameObject myLContents;
        /// <summary>
        /// btnPlow and btnPlace are swapped by Plowing and Placing, so only one of them is visible
        /// at a time. driveControls is shown only in plow mode.
        /// </summary>
        public GameObject btnPlow;
        public GameObject btnPlace;
        public GameObject driveControls;


        #region Start
        /// <summary>
        /// Runs once when the component starts. It loads every count, rebuilds which pooled objects
        /// are visible, and turns on any single-instance field or ramp whose saved marker is at
        /// least 1.
        /// </summary>
        void Start()
        {
            // Cached here because every multi-instance Plance method saves its new count through
            // this component.
            saveIntegerValues = gameObject.GetComponent<SaveIntegers>();
            // The current field value (0 at this point) is the fallback, so on a first run with no
            // saved data every category starts empty.
            treeCount = SaveGame.Load<int>("ConeTreeCounter", treeCount);
            hEdgesCount = SaveGame.Load<int>("HorizantalEdgeCounter", hEdgesCount);
            waterTankCount = SaveGame.Load<int>("WaterTankCounter", waterTankCount);
            waterMillCount = SaveGame.Load<int>("WaterMillCounter", waterMillCount);
            waterBarrrelCount = SaveGame.Load<int>("WaterBarrelCounter", waterBarrrelCount);
            wellCount = SaveGame.Load<int>("WellCount", wellCount);
            farmSeloCount = SaveGame.Load<int>("FarmSeloCount", farmSeloCount);
            oneHouseCount = SaveGame.Load<int>("OneHouse", oneHouseCount);
            secondHouseCount = SaveGame.Load<int>("SecondHouse", secondHouseCount);
            thirdHouseCount = SaveGame.Load<int>("ThirdHouse", thirdHouseCount);
            farmCount = SaveGame.Load<int>("FarmCount", farmCount);
            barnCount = SaveGame.Load<int>("BarnCount", barnCount);
            chickenCount = SaveGame.Load<int>("ChickenCount", chickenCount);
            sheepCount = SaveGame.Load<int>("SheepCount", sheepCount);
            cowCount = SaveGame.Load<int>("CowCount", cowCount);
            characterCount = SaveGame.Load<int>("CharacterCount", characterCount);
            fieldCount = SaveGame.Load<int>("FieldCount", fieldCount);
            planeCount = SaveGame.Load<int>("PlaneCount", planeCount);
            grassFieldCount = SaveGame.Load<int>("GrassFieldCount", grassFieldCount);

            // These must follow the loads above; otherwise every object would be hidden according
            // to the counts of 0. They touch only active state, not positions.
            ManageWaterTanks();
            ManageConeTree();
            ManageHorizantalEdtes();
            ManageWaterMills();
            ManageWaterBarrels();
            ManageWells();
            ManageFarmSellos();
            ManageOneTypeHouses();
            ManageSecondTypeHouses();
            ManageThirdTypeHouses();
            ManageFarms();
            ManageBarns();
            ManageChickens();
            ManageSheeps();
            ManageCows();
            ManageCharacter();
            ManageFields();
            ManagePlanes();
            ManageGrassFields();
            // Only the loaded value is compared here; it is not stored back into sunFlower. The
            // single-instance objects are re-enabled wherever they sit in the scene, because no
            // position is read for them.
            if (SaveGame.Load<int>("SunFlower", sunFlower) >= 1)
            {
                sunFlowerField.SetActive(true);
            }
            if (SaveGame.Load<int>("SugarCane", sugarCane) >= 1)
            {
                sugarCanField.SetActive(true);
            }
            if (SaveGame.Load<int>("RiceField", riceFieldValue)>=1)
            {
                riceField.SetActive(true);
            }
            if (SaveGame.Load<int>("RampValue", rampValue)>=1)
            {
                rampEqupment.SetActive(true);
            }

        }
        #endregion Start

        /// <summary>
        /// Places the next cone tree. Example with trees.Length = 5 and treeCount = 1: the check 1
        /// &lt; 4 passes, the count becomes 2 and is saved, trees[0..1] are shown, and trees[1]
        /// moves to the clicked grass point. Once treeCount reaches 4, every later call shows the
        /// limit warning.
        /// </summary>
        public void PlanceNewConeTree(GameObject button)
        {
            // Advances the tutorial while the stored AnimValue is 0. This assumes a Tutorial
            // object exists in the scene in that case.
            if(SaveGame.Load<int>("AnimValue",animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            // The scale tween is started, but the button is deactivated on the same frame, so it
            // vanishes at once rather than visibly shrinking.
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            // The cap is Length-1 so the new index, count-1, stays at most Length-2, inside the
            // range Manage toggles. An array of 0 or 1 elements therefore only ever shows the
            // warning.
            if (treeCount < trees.Length - 1)
            {
                // The count is raised, saved and applied before the raycast. If the ray misses
                // "grass", the new tree still appears, but at its existing scene position, and no
                // position is saved.
                treeCount++;
                saveIntegerValues.SaveConeTreesCount(treeCount);
                ManageConeTree();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The hit counts only when the collider's GameObject is named exactly "grass";
                // clicks on any other object leave the position unchanged.
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {

                    // After the increment, count-1 is the index of the object that was just
                    // activated.
                    trees[treeCount - 1].gameObject.transform.position = check.point;
                    // The position is keyed by the object's own name, so objects in any array need
                    // unique names or their saved positions overwrite each other.
                    SaveGame.Save<Vector3Save>(trees[treeCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                // The text is set before ShowWarningMessage, which only animates the window and
                // does not change the message.
                warningMessage.text = "Cone Trees limit exceeded, no more trees are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Turns on pool entries whose 1-based position is within treeCount and turns off the rest.
        /// Example: Length 5, treeCount 2 activates trees[0] and trees[1] and deactivates trees[2]
        /// and trees[3]. trees[4] is skipped because the loop ends at index Length-2.
        /// </summary>
        void ManageConeTree()
        {
            for (int i = 1; i < trees.Length; i++)
            {
                if (i <= treeCount)
                {
                    trees[i - 1].SetActive(true);
                }
                else
                {
                    trees[i - 1].SetActive(false);
                }
            }
        }


        /// <summary>
        /// Same flow as PlanceNewConeTree, including the tutorial step. After that it always calls
        /// ManageObjectsPosition.EdgePositions, whether the edge was placed or the limit warning
        /// was shown.
        /// </summary>
        public void PlanceHorizantalEdges(GameObject button)
        {
            if (SaveGame.Load<int>("AnimValue", animValue) == 0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (hEdgesCount < hrizentalEdges.Length - 1)
            {
                hEdgesCount++;
                saveIntegerValues.SaveHorizantalEdgesCount(hEdgesCount);
                ManageHorizantalEdtes();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {

                    hrizentalEdges[hEdgesCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(hrizentalEdges[hEdgesCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "Horizantal Edges limit exceede, no more horizantal edges are available";
                ShowWarningMessage();
            }
            // This runs on both branches, even when the limit is hit, and after the count has been
            // saved.
            FindObjectOfType<ManageObjectsPosition>().EdgePositions();
        }
        /// <summary>
        /// Same toggling rule as ManageConeTree, driven by hEdgesCount, and called from Start and
        /// PlanceHorizantalEdges.
        /// </summary>
        void ManageHorizantalEdtes()
        {
            for (int i = 1; i < hrizentalEdges.Length; i++)
            {
                if (i <= hEdgesCount)
                {
                    hrizentalEdges[i - 1].SetActive(true);
                }
                else
                {
                    hrizentalEdges[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Same cap, save and raycast flow as PlanceNewConeTree, but with no tutorial step and no
        /// ManageObjectsPosition call.
        /// </summary>
        public void PlanceWaterTank(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (waterTankCount < waterTanks.Length - 1)
            {
                waterTankCount++;
                saveIntegerValues.SaveWaterTankCount(waterTankCount);
                ManageWaterTanks();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    waterTanks[waterTankCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(waterTanks[waterTankCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more water tanks are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Shows water tanks 1 to waterTankCount and hides the rest up to index Length-2.
        /// </summary>
        void ManageWaterTanks()
        {
            for (int i = 1; i < waterTanks.Length; i++)
            {
                if (i <= waterTankCount)
                {
                    waterTanks[i - 1].SetActive(true);
                }
                else
                {
                    waterTanks[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Water mill placement, following the same flow as PlanceWaterTank. Only the limit message
        /// differs.
        /// </summary>
        public void PlanceWaterMill(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (waterMillCount < waterMills.Length - 1)
            {
                waterMillCount++;
                saveIntegerValues.SaveWaterMillCounter(waterMillCount);
                ManageWaterMills();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    waterMills[waterMillCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(waterMills[waterMillCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more wind mills are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by waterMillCount.
        /// </summary>
        void ManageWaterMills()
        {
            for (int i = 1; i < waterMills.Length; i++)
            {
                if (i <= waterMillCount)
                {
                    waterMills[i - 1].SetActive(true);
                }
                else
                {
                    waterMills[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Water barrel placement. The count is saved through SaveWaterBarrelCounter before the
        /// raycast, so it persists even when the click misses grass.
        /// </summary>
        public void PlanceWaterBarrel(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (waterBarrrelCount < waterBarrels.Length - 1)
            {
                waterBarrrelCount++;
                saveIntegerValues.SaveWaterBarrelCounter(waterBarrrelCount);
                ManageWaterBarrels();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    waterBarrels[waterBarrrelCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(waterBarrels[waterBarrrelCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more water barrels are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by waterBarrrelCount.
        /// </summary>
        void ManageWaterBarrels()
        {
            for (int i = 1; i < waterBarrels.Length; i++)
            {
                if (i <= waterBarrrelCount)
                {
                    waterBarrels[i - 1].SetActive(true);
                }
                else
                {
                    waterBarrels[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Well placement, with the same Length-1 cap and the same grass-only positioning as the
        /// other pooled objects.
        /// </summary>
        public void PlanceWell(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (wellCount < wells.Length - 1)
            {
                wellCount++;
                saveIntegerValues.SaveWellCount(wellCount);
                ManageWells();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    wells[wellCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(wells[wellCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more water wells are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by wellCount.
        /// </summary>
        void ManageWells()
        {
            for (int i = 1; i < wells.Length; i++)
            {
                if (i <= wellCount)
                {
                    wells[i - 1].SetActive(true);
                }
                else
                {
                    wells[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Farm silo placement. It indexes farmSellos with farmSeloCount-1 after the increment.
        /// </summary>
        public void PlanceFarmSelo(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (farmSeloCount < farmSellos.Length - 1)
            {
                farmSeloCount++;
                saveIntegerValues.SaveFarmSeloCount(farmSeloCount);
                ManageFarmSellos();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    farmSellos[farmSeloCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(farmSellos[farmSeloCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more farm selo are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by farmSeloCount.
        /// </summary>
        void ManageFarmSellos()
        {
            for (int i = 1; i < farmSellos.Length; i++)
            {
                if (i <= farmSeloCount)
                {
                    farmSellos[i - 1].SetActive(true);
                }
                else
                {
                    farmSellos[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// First house type. After the shared flow it always calls
        /// ManageObjectsPosition.House1Position, even when the limit warning was shown.
        /// </summary>
        public void PlanceOneHouses(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (oneHouseCount < oneHouses.Length - 1)
            {
                oneHouseCount++;
                saveIntegerValues.SaveOneHouseCount(oneHouseCount);
                ManageOneTypeHouses();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    oneHouses[oneHouseCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(oneHouses[oneHouseCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more houses of this are available";
                ShowWarningMessage();
            }
            FindObjectOfType<ManageObjectsPosition>().House1Position();
        }
        /// <summary>
        /// Same toggling rule, driven by oneHouseCount.
        /// </summary>
        void ManageOneTypeHouses()
        {
            for (int i = 1; i < oneHouses.Length; i++)
            {
                if (i <= oneHouseCount)
                {
                    oneHouses[i - 1].SetActive(true);
                }
                else
                {
                    oneHouses[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Second house type. This one ends with House2Position.
        /// </summary>
        public void PlanceSecondHouses(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (secondHouseCount < secondHouses.Length - 1)
            {
                secondHouseCount++;
                saveIntegerValues.SaveSecondHouseCount(secondHouseCount);
                ManageSecondTypeHouses();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    secondHouses[secondHouseCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(secondHouses[secondHouseCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more houses of this type are available";
                ShowWarningMessage();
            }
            FindObjectOfType<ManageObjectsPosition>().House2Position();
        }
        /// <summary>
        /// Same toggling rule, driven by secondHouseCount.
        /// </summary>
        void ManageSecondTypeHouses()
        {
            for (int i = 1; i < secondHouses.Length; i++)
            {
                if (i <= secondHouseCount)
                {
                    secondHouses[i - 1].SetActive(true);
                }
                else
                {
                    secondHouses[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Third house type. This one ends with House3Position.
        /// </summary>
        public void PlanceThirdHouses(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (thirdHouseCount < thirdHouses.Length - 1)
            {
                thirdHouseCount++;
                saveIntegerValues.SaveThirdHouseCount(thirdHouseCount);
                ManageThirdTypeHouses();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    thirdHouses[thirdHouseCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(thirdHouses[thirdHouseCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more houses of this type are available";
                ShowWarningMessage();
            }
            FindObjectOfType<ManageObjectsPosition>().House3Position();
        }
        /// <summary>
        /// Same toggling rule, driven by thirdHouseCount.
        /// </summary>
        void ManageThirdTypeHouses()
        {
            for (int i = 1; i < thirdHouses.Length; i++)
            {
                if (i <= thirdHouseCount)
                {
                    thirdHouses[i - 1].SetActive(true);
                }
                else
                {
                    thirdHouses[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Farm house placement, followed on every call by ManageObjectsPosition.FarmPosition.
        /// </summary>
        public void PlanceFarm(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (farmCount < farms.Length - 1)
            {
                farmCount++;
                saveIntegerValues.SaveFarmCount(farmCount);
                ManageFarms();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    farms[farmCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(farms[farmCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more Farm houses are available";
                ShowWarningMessage();
            }
            FindObjectOfType<ManageObjectsPosition>().FarmPosition();
        }
        /// <summary>
        /// Same toggling rule, driven by farmCount.
        /// </summary>
        void ManageFarms()
        {
            for (int i = 1; i < farms.Length; i++)
            {
                if (i <= farmCount)
                {
                    farms[i - 1].SetActive(true);
                }
                else
                {
                    farms[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Barn placement, followed on every call by ManageObjectsPosition.BarnPosition.
        /// </summary>
        public void PlanceBarn(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (barnCount < barns.Length - 1)
            {
                barnCount++;
                saveIntegerValues.SaveBarnCount(barnCount);
                ManageBarns();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    barns[barnCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(barns[barnCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more Barn houses are available";
                ShowWarningMessage();
            }
            FindObjectOfType<ManageObjectsPosition>().BarnPosition();
        }
        /// <summary>
        /// Same toggling rule, driven by barnCount.
        /// </summary>
        void ManageBarns()
        {
            for (int i = 1; i < barns.Length; i++)
            {
                if (i <= barnCount)
                {
                    barns[i - 1].SetActive(true);
                }
                else
                {
                    barns[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Chicken placement. Its limit message is the generic one shared by no other category
        /// here.
        /// </summary>
        public void PlanceChicken(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (chickenCount < chickens.Length - 1)
            {
                chickenCount++;
                saveIntegerValues.SaveChickenCount(chickenCount);
                ManageChickens();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    chickens[chickenCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(chickens[chickenCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "Limit exceeded, no more objects of this type are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by chickenCount.
        /// </summary>
        void ManageChickens()
        {
            for (int i = 1; i < chickens.Length; i++)
            {
                if (i <= chickenCount)
                {
                    chickens[i - 1].SetActive(true);
                }
                else
                {
                    chickens[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Sheep placement, using the same cap and positioning steps.
        /// </summary>
        public void PlanceSheep(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (sheepCount < sheeps.Length - 1)
            {
                sheepCount++;
                saveIntegerValues.SaveSheepCount(sheepCount);
                ManageSheeps();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    sheeps[sheepCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(sheeps[sheepCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more sheeps are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by sheepCount.
        /// </summary>
        void ManageSheeps()
        {
            for (int i = 1; i < sheeps.Length; i++)
            {
                if (i <= sheepCount)
                {
                    sheeps[i - 1].SetActive(true);
                }
                else
                {
                    sheeps[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Cow placement, using the same cap and positioning steps.
        /// </summary>
        public void PlanceCow(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (cowCount < cows.Length - 1)
            {
                cowCount++;
                saveIntegerValues.SaveCowCount(cowCount);
                ManageCows();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    cows[cowCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(cows[cowCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more Cows are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by cowCount.
        /// </summary>
        void ManageCows()
        {
            for (int i = 1; i < cows.Length; i++)
            {
                if (i <= cowCount)
                {
                    cows[i - 1].SetActive(true);
                }
                else
                {
                    cows[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Character placement, using the same cap and positioning steps.
        /// </summary>
        public void PlanceCharacter(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (characterCount < characters.Length - 1)
            {
                characterCount++;
                saveIntegerValues.SaveCharacterCount(characterCount);
                ManageCharacter();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    characters[characterCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(characters[characterCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more characters are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by characterCount.
        /// </summary>
        void ManageCharacter()
        {
            for (int i = 1; i < characters.Length; i++)
            {
                if (i <= characterCount)
                {
                    characters[i - 1].SetActive(true);
                }
                else
                {
                    characters[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Field placement, using the same cap and positioning steps.
        /// </summary>
        public void PlanceField(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (fieldCount < fields.Length - 1)
            {
                fieldCount++;
                saveIntegerValues.SaveFieldCount(fieldCount);
                ManageFields();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    fields[fieldCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(fields[fieldCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more fields are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by fieldCount.
        /// </summary>
        void ManageFields()
        {
            for (int i = 1; i < fields.Length; i++)
            {
                if (i <= fieldCount)
                {
                    fields[i - 1].SetActive(true);
                }
                else
                {
                    fields[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Plane placement, using the same cap and positioning steps.
        /// </summary>
        public void PlancePlane(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (planeCount < planes.Length - 1)
            {
                planeCount++;
                saveIntegerValues.SavePlaneCount(planeCount);
                ManagePlanes();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    planes[planeCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(planes[planeCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more planes are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by planeCount.
        /// </summary>
        void ManagePlanes()
        {
            for (int i = 1; i < planes.Length; i++)
            {
                if (i <= planeCount)
                {
                    planes[i - 1].SetActive(true);
                }
                else
                {
                    planes[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Grass field placement, the last of the pooled categories Start restores.
        /// </summary>
        public void PlanceGrassField(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (grassFieldCount < grassFields.Length - 1)
            {
                grassFieldCount++;
                saveIntegerValues.SaveGrassFieldCount(grassFieldCount);
                ManageGrassFields();
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    grassFields[grassFieldCount - 1].gameObject.transform.position = check.point;
                    SaveGame.Save<Vector3Save>(grassFields[grassFieldCount - 1].gameObject.name, check.point, SerializerDropdown.Singleton.ActiveSerializer);
                }
            }
            else
            {
                warningMessage.text = "No more grass fields are available";
                ShowWarningMessage();
            }
        }
        /// <summary>
        /// Same toggling rule, driven by grassFieldCount.
        /// </summary>
        void ManageGrassFields()
        {
            for (int i = 1; i < grassFields.Length; i++)
            {
                if (i <= grassFieldCount)
                {
                    grassFields[i - 1].SetActive(true);
                }
                else
                {
                    grassFields[i - 1].SetActive(false);
                }
            }
        }

        /// <summary>
        /// The sunflower field is a single object, allowed once. When the stored marker is 0 and
        /// the click hits grass, the field is shown, moved and marked. A miss changes nothing and
        /// shows no warning, yet the button is already hidden. Its position is not saved.
        /// </summary>
        public void PlanceSunFlowerField(GameObject button)
        {
            if (SaveGame.Load<int>("AnimValue", animValue) == 0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (SaveGame.Load<int>("SunFlower", sunFlower) == 0)
            {

                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    sunFlowerField.SetActive(true);
                    sunFlowerField.gameObject.transform.position = check.point;
                    // sunFlower starts at 0, so this stores 1 and later calls take the warning
                    // branch.
                    sunFlower++;
                    SaveGame.Save("SunFlower", sunFlower);
                }
            }
            else
            {
                warningMessage.text = "You can use only one field for sunflowers";
                ShowWarningMessage();
            }
        }

        /// <summary>
        /// Single sugar cane field, using the same once-only rule as the sunflower field and the
        /// "SugarCane" key that Start checks.
        /// </summary>
        public void PlanceSugar(GameObject button)
        {
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (SaveGame.Load<int>("SugarCane", sugarCane) == 0)
            {

                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    // The marker is raised only on a grass hit, so missed clicks leave the field
                    // placeable.
                    sugarCane++;
                    sugarCanField.SetActive(true);
                    sugarCanField.gameObject.transform.position = check.point;
                    SaveGame.Save("SugarCane", sugarCane);
                }
            }
            else
            {
                warningMessage.text = "You can use only one field for sugar cane";
                ShowWarningMessage();
            }
        }

        /// <summary>
        /// Single rice field, using the same once-only rule and the "RiceField" key that Start
        /// checks.
        /// </summary>
        public void PlanceRice(GameObject button)
        {
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (SaveGame.Load<int>("RiceField", riceFieldValue) == 0)
            {

                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    riceFieldValue++;
                    riceField.SetActive(true);
                    riceField.gameObject.transform.position = check.point;
                    SaveGame.Save("RiceField", riceFieldValue);
                }
            }
            else
            {
                warningMessage.text = "You can use only one field for rice";
                ShowWarningMessage();
            }
        }

        /// <summary>
        /// Single ramp equipment, using the same once-only rule and the "RampValue" key that Start
        /// checks.
        /// </summary>
        public void PlanceRamps(GameObject button)
        {
            if (SaveGame.Load<int>("AnimValue", animValue) == 0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            if (SaveGame.Load<int>("RampValue", rampValue) == 0)
            {
                RaycastHit check;
                Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
                {
                    rampValue++;
                    rampEqupment.SetActive(true);
                    rampEqupment.gameObject.transform.position = check.point;
                    SaveGame.Save("RampValue", rampValue);
                }
            }
            else
            {
                warningMessage.text = "You can use only one ramp equipment";
                ShowWarningMessage();
            }
        }

        /// <summary>
        /// Places the red tractor wherever grass is clicked, with no count or limit, so it can be
        /// moved again any number of times. The two tractors exclude each other: the green one is
        /// hidden first. The tutorial step runs after placement here.
        /// </summary>
        public void PlanceRed(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            RaycastHit check;
            Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
            {
                
                if(greenTractor.activeInHierarchy)
                {
                    greenTractor.SetActive(false);
                }
                redTractor.SetActive(true);
                redTractor.gameObject.transform.position = check.point;
                    // Unlike the pooled objects, this call uses the Save overload without the
                    // serializer argument, so the active serializer from SerializerDropdown is not
                    // passed.
                    SaveGame.Save<Vector3Save>(redTractor.gameObject.name, check.point);
                
            }
            if (SaveGame.Load<int>("AnimValue", animValue) == 0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
        }

        /// <summary>
        /// Mirror of PlanceRed. It hides the red tractor if it is active, then shows the green one,
        /// moves it and saves its position by name.
        /// </summary>
        public void PlanceGreem(GameObject button)
        {
            button.transform.DOScale(0f, 0.2f);
            button.SetActive(false);
            RaycastHit check;
            Ray terrain = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(terrain, out check) && check.transform.gameObject.name == "grass")
            {
                if(redTractor.activeInHierarchy)
                {
                    redTractor.SetActive(false);
                }
                greenTractor.SetActive(true);
                greenTractor.gameObject.transform.position = check.point;
                SaveGame.Save<Vector3Save>(greenTractor.gameObject.name, check.point);
            }
            if (SaveGame.Load<int>("AnimValue", animValue) == 0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
        }
        /// <summary>
        /// Opens one submenu. It hides every entry in allButtons at once, then shows the given
        /// button and grows it to full scale over 0.2 s. It advances the tutorial if needed and
        /// hides all position markers through ManageObjectsPosition.
        /// </summary>
        public void ShowChildImage(GameObject buttn)
        {
            for (int i = 0; i < allButtons.Length; i++)
            {
                // A duration of 0 applies the zero scale immediately. The button then grows from 0
                // when it is shown again, rather than from its last size.
                allButtons[i].transform.DOScale(0f,0f);
                allButtons[i].SetActive(false);
            }
            buttn.SetActive(true);
            // The scale is set after SetActive(true), so the tween animates a visible object.
            buttn.transform.DOScale(1, 0.2f);
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            FindObjectOfType<ManageObjectsPosition>().HidAllPositions();
        }
        /// <summary>
        /// Toggles the left panel. Opening slides it to local x = 178 and turns the arrow to +90;
        /// closing returns it to x = -6 and turns the arrow to -90. The panel is remembered so
        /// Plowing can close it later.
        /// </summary>
        public void ShowLeftSideContents(GameObject contents)
        {
            // Stored before the toggle so that Plowing always closes the panel most recently
            // passed in.
            myLContents = contents;
            for (int i = 0; i < allButtons.Length; i++)
            {
                allButtons[i].transform.DOScale(0f, 0f);
                allButtons[i].SetActive(false);
            }
            // The state flips on each call, so two calls in a row open and then close the panel.
            // showdLC therefore has to match the panel's real position when the game starts.
            if (showdLC == false)
            {
                showdLC = true;
                contents.transform.DOLocalMove(new Vector3(178f, 0f, 0f), 0.3f);
                lcButton.transform.DOLocalRotate(new Vector3(0f, 0f, +90f), 0.2f);
            }
            else
            {
                showdLC = false;
                contents.transform.DOLocalMove(new Vector3(-6f, 0f, 0f), 0.3f);
                lcButton.transform.DOLocalRotate(new Vector3(0f, 0f, -90f), 0.2f);
            }
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
        }
        /// <summary>
        /// Down-panel counterpart. Open is local y = -437 and closed is y = -642, and the arrow
        /// rotates the same way as the left panel's.
        /// </summary>
        public void ShowDownSideContents(GameObject contents)
        {
            myContects = contents;
            for (int i = 0; i < allButtons.Length; i++)
            {
                allButtons[i].transform.DOScale(0f,0f);
                allButtons[i].SetActive(false);
            }
            if (showDC == false)
            {
                // Set before the tween starts, so a second click during the 0.3 s slide reverses
                // direction and starts a tween from the current position.
                showDC = true;
                contents.transform.DOLocalMove(new Vector3(0f, -437f, 0f), 0.3f);
                dcButton.transform.DOLocalRotate(new Vector3(0f, 0f, +90f), 0.2f);
            }
            else
            {
                showDC = false;
                contents.transform.DOLocalMove(new Vector3(0f, -642f, 0f), 0.3f);
                dcButton.transform.DOLocalRotate(new Vector3(0f, 0f, -90f), 0.2f);
            }
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
        }

        /// <summary>
        /// Switches to plow mode. It hides all buttons, swaps the plow button for the place button,
        /// shows driveControls, advances the tutorial if needed, and slides any open panel shut.
        /// </summary>
        public void Plowing()
        {
            for (int i = 0; i < allButtons.Length; i++)
            {
                allButtons[i].transform.DOScale(0f, 0f);
                allButtons[i].SetActive(false);
            }
            btnPlow.SetActive(false);
            btnPlace.SetActive(true);
            driveControls.SetActive(true);
            if(SaveGame.Load<int>("AnimValue", animValue)==0)
            {
                FindObjectOfType<Tutorial>().ShowNext();
            }
            // Both conditions are needed: showDC can be true from the Inspector before any panel
            // was passed in, leaving myContects null.
            if(showDC==true&&myContects!=null)
            {
                showDC = false;
                // These are the same closed positions and arrow angle that ShowDownSideContents
                // uses, so the panel state stays consistent with its next toggle.
                myContects.transform.DOLocalMove(new Vector3(0f, -642f, 0f), 0.3f);
                dcButton.transform.DOLocalRotate(new Vector3(0f, 0f, -90f), 0.2f);
            }
            if (showdLC == true && myLContents != null)
            {
                showdLC = false;
                myLContents.transform.DOLocalMove(new Vector3(-6f, 0f, 0f), 0.3f);
                lcButton.transform.DOLocalRotate(new Vector3(0f, 0f, -90f), 0.2f);
            }
        }
        /// <summary>
        /// Returns to place mode by undoing Plowing's button and driveControls changes. Open panels
        /// stay open and the tutorial is not advanced.
        /// </summary>
        public void Placing()
        {
            for (int i = 0; i < allButtons.Length; i++)
            {
                allButtons[i].transform.DOScale(0f, 0f);
                allButtons[i].SetActive(false);
            }
            btnPlow.SetActive(true);
            btnPlace.SetActive(false);
            driveControls.SetActive(false);
        }

        /// <summary>
        /// Shows the warning banner and moves it through a five-step chain, each step starting when
        /// the previous one completes: about 0.5 + 2.5 + 0.5 + 0.5 + 0.5 = 4.5 s in all. The window
        /// stays active afterwards.
        /// </summary>
        public void ShowWarningMessage()
        {
            warningWindow.SetActive(true);
            // The second tween targets the same x = 382 the first one ends at, so it acts as a 2.5
            // s pause. Then the window moves to y = -786, then to x = 1460, and finally to y =
            // -190. A second call during the chain starts a new chain while the old tweens are
            // still running.
            warningWindow.transform.DOLocalMoveX(382f, 0.5f).OnComplete(() => { warningWindow.transform.DOLocalMoveX(382f, 2.5f).OnComplete(() => { warningWindow.transform.DOLocalMoveY(-786f, 0.5f).OnComplete(() => { warningWindow.transform.DOLocalMoveX(1460f, 0.5f).OnComplete(()=>{ warningWindow.transform.DOLocalMoveY(-190f, 0.5f); }); }); }); });
        }
    }

}
