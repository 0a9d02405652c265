using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using WellaroGames.SaveGameFree.Examples;

/// <summary>
/// Builds LoadingScene and GamePlay as their scene files would hold them, with the scripts' Inspector fields set.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        EngineLoop.RegisterScene("LoadingScene", BuildLoadingScene);
        EngineLoop.RegisterScene("GamePlay", BuildGamePlay);
    }

    /// <summary>
    /// An object by name, or by a path of names such as Slots/Bench; inactive ones too.
    /// </summary>
    public static GameObject Find(string path)
    {
        // A path matches from its last name upward through the parents and need not reach the
        // root: "Slots/Bench" finds a Bench whose parent is Slots.
        string[] names = path.Split('/');
        foreach (GameObject go in EngineLoop.Objects)
        {
            Transform part = go.transform;
            int i = names.Length - 1;
            while (i >= 0 && part != null && part.name == names[i])
            {
                part = part.parent;
                i--;
            }
            // The first match in creation order wins, so "Bench" alone gives the movable Bench
            // made before Slots/Bench, and each FarmPosition needs its FarmSpotN prefix.
            if (i < 0)
            {
                return go;
            }
        }
        return null;
    }

    static void BuildLoadingScene()
    {
        Loading loading = Make("Loading").AddComponent<Loading>();
        loading.load = Make("LoadingBar").AddComponent<Slider>();
        loading.fillImage = Make("LoadingFill", loading.load.gameObject).AddComponent<Image>();
        loading.fillImage.fillAmount = 0f;
        loading.rotateCirle = Make("LoadingCircle");
    }

    static void BuildGamePlay()
    {
        // A 1-high box centered at -0.5 spans y from -1 to 0, so its top is at ground level.
        Box(Make("grass"), new Vector3(100f, 1f, 100f)).center = new Vector3(0f, -0.5f, 0f);
        Make("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 20f, 0f);
        GameObject particles = Make("Particles");

        GameObject manager = Make("GameManager");
        SaveIntegers saveIntegers = manager.AddComponent<SaveIntegers>();
        ObjectsManager objects = manager.AddComponent<ObjectsManager>();
        ResetGame reset = manager.AddComponent<ResetGame>();
        ManageObjectsPosition positions = manager.AddComponent<ManageObjectsPosition>();
        Tutorial tutorial = manager.AddComponent<Tutorial>();
        manager.AddComponent<Help>();

        GameObject notice = Window("PlacingNotice", 0f, 906f, true);
        // ResetGame and ObjectsManager share each pool array, so both see the same objects.
        reset.trees = objects.trees = Pool("ConeTree");
        reset.horizantalEdges = objects.hrizentalEdges = Pool("Edge");
        reset.waterTanks = objects.waterTanks = Pool("WaterTank");
        reset.waterMills = objects.waterMills = Pool("WaterMill");
        reset.waterBarrels = objects.waterBarrels = Pool("WaterBarrel");
        reset.wells = objects.wells = Pool("Well");
        reset.farmSellos = objects.farmSellos = Pool("FarmSelo");
        reset.oneHouses = objects.oneHouses = Pool("OneHouse");
        reset.secondHouses = objects.secondHouses = Pool("SecondHouse");
        reset.thirdHouses = objects.thirdHouses = Pool("ThirdHouse");
        // Four farms, Farm1 to Farm4, one for each FarmSpot.
        reset.farms = objects.farms = Pool("Farm", 4);
        reset.barns = objects.barns = Pool("Barn");
        reset.chickens = objects.chickens = Pool("Chicken");
        reset.sheeps = objects.sheeps = Pool("Sheep");
        reset.cows = objects.cows = Pool("Cow");
        reset.characters = objects.characters = Pool("Character");
        reset.fields = objects.fields = Pool("Field");
        reset.planes = objects.planes = Pool("Plane");
        reset.grassFields = objects.grassFields = Pool("GrassField");
        foreach (GameObject farm in objects.farms)
        {
            // The tag equals the name, Farm1 to Farm4, matching the tags that FarmSpot gives each
            // FarmPosition.
            farm.tag = farm.name;
            Box(farm, new Vector3(4f, 2f, 4f));
            farm.AddComponent<GetFarmPosition>().placinWarnWindow = notice;
        }
        // Each field's ground keeps its scale under its own name, apart from the field's saved position.
        reset.plowGround = objects.fields.Select((f, i) => Make("FieldGround" + (i + 1), f)).ToArray();
        foreach (GameObject ground in reset.plowGround)
        {
            ground.tag = "Plow";
            Box(ground, new Vector3(6f, 0.2f, 6f));
            ground.AddComponent<SaveScaling>();
        }

        objects.sunFlowerField = Single("SunFlowerField");
        objects.sugarCanField = Single("SugarCaneField");
        objects.riceField = Single("RicePaddy");
        objects.rampEqupment = Single("Ramp");
        reset.sunFlowerFields = new[] { objects.sunFlowerField };
        reset.sugarCanes = new[] { objects.sugarCanField };
        reset.rices = new[] { objects.riceField };
        reset.ramps = new[] { objects.rampEqupment };
        // Both crops are tagged SunF and sit under the sunflower field.
        reset.allCrops = new[] { Crop("Sunflower1", objects.sunFlowerField), Crop("Sunflower2", objects.sunFlowerField) };
        reset.scalObjects = new[] { Make("PlowWall") };
        reset.scalObjects[0].AddComponent<SaveScaling>();
        // Only the red tractor starts active.
        objects.redTractor = Tractor("RedTractor", particles, true);
        objects.greenTractor = Tractor("GreenTractor", particles, false);

        objects.warningWindow = Window("WarningMessage", 1460f, -190f, false);
        objects.warningMessage = Make("WarningText", objects.warningWindow).AddComponent<Text>();
        objects.allButtons = new[] { Menu("TreeMenu"), Menu("HouseMenu"), Menu("AnimalMenu") };
        objects.lcButton = Make("LeftArrow");
        objects.dcButton = Make("DownArrow");
        Window("LeftPanel", -6f, 0f, true);
        Window("DownPanel", 0f, -642f, true);
        objects.btnPlow = Make("PlowButton");
        objects.btnPlace = Make("PlaceButton", null, false);
        objects.driveControls = Make("DriveControls", null, false);
        Make("ItemButton");

        reset.saveIntegerValues = saveIntegers;
        reset.pnWndows = Make("ResetPanels", null, false);
        // These windows are active themselves but sit under the inactive ResetPanels, so they are
        // not active in the hierarchy until it is.
        reset.warningWndow = Window("ResetWarning", 1620f, -35f, true, reset.pnWndows);
        reset.confirmationWindow = Window("ResetConfirmation", 1620f, 0f, true, reset.pnWndows);
        reset.firstParnt = Make("FirstRun", null, false);
        reset.firstResetWndow = Window("FirstResetWindow", 0f, 2000f, true, reset.firstParnt);
        Window("WelcomeWindow", 0f, 0f, true, reset.firstParnt);
        Make("ResetCircle", null, false);

        tutorial.buttons = Enumerable.Range(1, 3).Select(i => Make("Highlight" + i, null, false)).ToArray();
        tutorial.allButtons = Enumerable.Range(1, 3).Select(i => Make("MenuButton" + i).AddComponent<Button>()).ToArray();
        tutorial.window = Window("TutorialWindow", 1460f, 0f, false);

        positions.buPosition = Make("Marker", null, false);
        positions.buPosition.AddComponent<bl_Hud>();
        positions.edgesPositions = Spots("EdgeSpot", -20f);
        positions.house1Positions = Spots("House1Spot", -10f);
        positions.house2Positions = Spots("House2Spot", 0f);
        positions.house3Positions = Spots("House3Spot", 10f);
        positions.barn = Spots("BarnSpot", 20f);
        positions.farmHouse = Enumerable.Range(1, 4).Select(i => FarmSpot(i)).ToArray();

        PlaceHome home = Make("HomePlacer").AddComponent<PlaceHome>();
        home.window = Window("HomeWindow", 0f, 0f, true);
        Make("Cottage").AddComponent<SavePosition>();
        Spot("HomeSpot", new Vector3(-10f, 0f, 15f)).transform.eulerAngles = new Vector3(0f, 45f, 0f);
        Make("FriendFarm").transform.localScale = new Vector3(0f, 0f, 0f);

        GameObject bench = Make("Bench");
        Box(bench, new Vector3(1f, 1f, 1f)).gameObject.AddComponent<PlaceCommonObject>();
        bench.AddComponent<SavePosition>();
        // The slot shares the name Bench and sits at (12, 0, -8); the movable Bench at the origin
        // has PlaceCommonObject on the same object as its collider.
        Box(Spot("Bench", new Vector3(12f, 0f, -8f), Make("Slots")), new Vector3(1f, 1f, 1f));

        Make("Spinner").AddComponent<RotateMe>();
        Make("NameChanger").AddComponent<NameChanger>();
        Make("Point").AddComponent<Ponit>().Assigned = true;
        GameObject path = Make("Path");
        path.AddComponent<WayPoints>();
        for (int i = 1; i <= 3; i++)
        {
            // P1 to P3 at (2, 0, 1), (4, 0, 2) and (6, 0, 3).
            Spot("P" + i, new Vector3(i * 2f, 0f, i), path);
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set here, before any caller sets a position, so Spot's world position is
        // worked out against it.
        go.transform.parent = parent == null ? null : parent.transform;
        go.SetActive(active);
        return go;
    }

    static BoxCollider Box(GameObject go, Vector3 size)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        return box;
    }

    static GameObject Window(string name, float x, float y, bool active, GameObject parent = null)
    {
        GameObject window = Make(name, parent, active);
        // Local, so a window under a parent is placed relative to it.
        window.transform.localPosition = new Vector3(x, y, 0f);
        return window;
    }

    static GameObject Menu(string name)
    {
        GameObject menu = Make(name, null, false);
        // Menus start both inactive and at zero scale.
        menu.transform.localScale = new Vector3(0f, 0f, 0f);
        return menu;
    }

    /// <summary>
    /// A pool of hidden items, each keeping its position under its own name.
    /// </summary>
    static GameObject[] Pool(string name, int size = 3)
    {
        // Names run from 1: Pool("Farm", 4) makes Farm1 to Farm4, and every pool item loads its
        // position at start.
        return Enumerable.Range(1, size).Select(i => Single(name + i, true)).ToArray();
    }

    /// <summary>
    /// A hidden item with SavePosition; a single field's doesn't load at start, as ObjectsManager leaves it where it is.
    /// </summary>
    static GameObject Single(string name, bool loadOnStart = false)
    {
        GameObject item = Make(name, null, false);
        item.AddComponent<SavePosition>().loadOnStart = loadOnStart;
        return item;
    }

    static GameObject Crop(string name, GameObject field)
    {
        GameObject crop = Make(name, field);
        crop.tag = "SunF";
        Box(crop, new Vector3(0.5f, 1f, 0.5f));
        crop.AddComponent<SaveScaling>();
        return crop;
    }

    static GameObject Tractor(string name, GameObject particles, bool active)
    {
        GameObject tractor = Make(name, null, active);
        tractor.AddComponent<SavePosition>();
        Box(Make("CollisionPlow", tractor), new Vector3(2f, 1f, 1f)).gameObject.AddComponent<Plow>().particles = particles;
        Box(Make("CollisionSeed", tractor), new Vector3(2f, 1f, 1f)).gameObject.AddComponent<Seeding>();
        Box(Make("CollisionHarvest", tractor), new Vector3(2f, 1f, 1f)).gameObject.AddComponent<Harvesting>().particles = particles;
        return tractor;
    }

    static GameObject[] Spots(string name, float z)
    {
        // x = i * 8 - 16 gives -8, 0 and 8 for the three spots.
        return Enumerable.Range(1, 3).Select(i => Spot(name + i, new Vector3(i * 8f - 16f, 0f, z))).ToArray();
    }

    static GameObject Spot(string name, Vector3 position, GameObject parent = null)
    {
        GameObject spot = Make(name, parent);
        spot.transform.position = position;
        return spot;
    }

    static GameObject FarmSpot(int number)
    {
        // FarmSpot1 to 4 get x = -15, -5, 5 and 15 at z 30, under a parent at the origin, so world
        // and local positions agree.
        GameObject spot = Spot("FarmPosition", new Vector3(number * 10f - 25f, 0f, 30f), Make("FarmSpot" + number));
        spot.tag = "Farm" + number;
        // Turned 90, 180, 270 and 360 degrees about y.
        spot.transform.eulerAngles = new Vector3(0f, number * 90f, 0f);
        Box(spot, new Vector3(4f, 2f, 4f));
        return spot;
    }
}
