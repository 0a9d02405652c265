/*
 * Wipes the saved game, puts placed objects back to a start state, and moves the warning,
 * confirmation and first-run windows with DOTween slides. Yes starts the wipe through
 * ResetGameData. That method deletes the save data, then saves again every active crop, plow tile
 * and wall scale, and every active placed object at its parent's origin, turned off.
 * ResetAllYourData runs a separate staged reset, with Invoke steps 0.2 seconds apart, that shrinks
 * crops and plow ground, slides two windows and hides the fields. A ResetValueForField integer,
 * saved through SaveIntegers, decides whether Start shows firstParnt.
 */
using UnityEngine;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{
public class ResetGame : MonoBehaviour {

    [Header("All objects to be reset")]
    public GameObject[] trees;
    /// <summary>
    /// Every object in this array and the other placed-object arrays must carry SavePosition, or
    /// its reset throws when it calls Save.
    /// </summary>
    public GameObject[] horizantalEdges;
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
    public GameObject[] sunFlowerFields;
    /// <summary>
    /// Objects in scalObjects, allCrops and plowGround must carry SaveScaling, since their reset
    /// calls SaveScal.
    /// </summary>
    public GameObject[] scalObjects;
    public GameObject[] allCrops;
    public GameObject[] plowGround;
    public GameObject[] sugarCanes;
    public GameObject[] rices;
    public GameObject[] ramps;

    /// <summary>
    /// Writes ResetValueForField in Start and Yes; it must be assigned, or those calls throw.
    /// </summary>
    public SaveIntegers saveIntegerValues;

    [Header("Handling Warning message")]
    
    public GameObject pnWndows;
    public GameObject warningWndow;
    public GameObject confirmationWindow;
    /// <summary>
    /// Starts at 0, which is also the default passed to Load in Start.
    /// </summary>
    private int resetValueForFields;
    public GameObject firstResetWndow;
    public GameObject firstParnt;
    /// <summary>
    /// Filled in ResetAllFields from firstParnt's child at index 1, so firstParnt needs at least
    /// two children.
    /// </summary>
    private GameObject secondWindw;

    void Start()
    {
        // A missing key loads as resetValueForFields, which is still 0 here. So a first launch, a
        // wiped save, or the 0 written by Yes all show firstParnt once.
        if (SaveGame.Load<int>("ResetValueForField", resetValueForFields) == 0)
        {
            // Becomes 1 and is saved at once, so the next Start loads 1 and leaves firstParnt
            // hidden.
            resetValueForFields++;
            saveIntegerValues.SaveResetValueForFields(resetValueForFields);

            firstParnt.SetActive(true);
        }

    }

    /// <summary>
    /// Starts a timed chain: called at t = 0, crops shrink at 0.2 s, plow ground at 0.4 s and
    /// fields hide at 0.6 s, all in scaled time.
    /// </summary>
    public void ResetAllYourData(GameObject circle)
    {
        circle.SetActive(true);
        
        
        //Showing all the fields
        foreach (GameObject obj in fields)
        {

            // The later steps skip objects that are not active in the hierarchy; turning every
            // field on first lets anything parented under a field be reached.
            obj.SetActive(true);
            

        }

        // Invoke finds the method by its name string, so renaming ResetCropSizes without changing
        // this string stops the chain.
        Invoke("ResetCropSizes", 0.2f);
    }

    void ResetCropSizes()
    {
        foreach (GameObject crop in allCrops)
        {
            if (crop.activeInHierarchy)
            {
                // 0.01 is the scale Plow checks before it grows a Plow or SunF object, so reset
                // crops can be grown again.
                crop.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                crop.GetComponent<SaveScaling>().SaveScal();

            }


        }

        Invoke("ResetAllFields", 0.2f);

    }

    void ResetAllFields()
    {
        foreach (GameObject field in plowGround)
        {
            if (field.activeInHierarchy)
            {
                // Plow ground gets the same 0.01 scale and saved state as the crops one step
                // earlier.
                field.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                field.GetComponent<SaveScaling>().SaveScal();

            }


        }
        // Fields hide 0.2 s later, while the two one-second window slides below are still running.
        Invoke("HideAllFields", 0.2f) ;

        // Both slides start together and each lasts one second.
        firstResetWndow.transform.DOLocalMoveY(0, 1);
        secondWindw = firstParnt.transform.GetChild(1).gameObject;
        secondWindw.transform.DOLocalMoveY(-2000, 1);









    }

    void HideAllFields()
    {

        //Hiding all the fields
        foreach (GameObject obj in fields)
        {

            // Every field goes off here whatever its earlier state, undoing the activation done in
            // ResetAllYourData.
            obj.SetActive(false);


        }
    }

    public void ShowWarningWindow()
    {
        // The panel is turned on before the slide so the window is visible while it moves in.
        pnWndows.SetActive(true);
        warningWndow.transform.DOLocalMoveX(0, 1);
    }

    public void No()
    {
        // pnWndows is turned off only once the one-second slide to x 1620 has finished.
        warningWndow.transform.DOLocalMoveX(1620, 1).OnComplete(() =>
        {
            pnWndows.SetActive(false);


        });
    }

    public void Yes()

    {
        // The chain runs slide down (1 s), then slide out (1 s), then move back to y -35 and save
        // 0. The save therefore lands about 2 s after the call, after ResetGameData has already
        // finished its wipe, and the next Start shows firstParnt.
        warningWndow.transform.DOLocalMoveY(-940, 1).OnComplete(() =>
        {
           

            warningWndow.transform.DOLocalMoveX(1620, 1).OnComplete(() =>
            {
                warningWndow.transform.DOLocalMoveY(-35, 1);
                saveIntegerValues.SaveResetValueForFields(0);
            });
           
        });

        // Slides in at the same moment the warning starts moving down.
        confirmationWindow.transform.DOLocalMoveX(0, 1).OnComplete(() =>
        {
            
        });

        // Runs at once and in full, before any of the tweens above complete.
        ResetGameData();
    }
    public void QuitApp()
    {
        // The scene named LoadingScene must be in the build's scene list for the load to succeed.
        confirmationWindow.transform.DOLocalMoveX(1620, 1).OnComplete(() =>
        {
            pnWndows.SetActive(false);

            Application.LoadLevel("LoadingScene");
        });
    }
    

   

    /// <summary>
    /// Unlike ResetAllYourData, this turns no fields on first, so only objects already active in
    /// the hierarchy are reset.
    /// </summary>
    public void ResetGameData()
    {
        //1: Delete all data

        SaveGame.DeleteAll(SaveGame.SavePath);

        //2: Clear the cache of the game engine
        SaveGame.Clear();

        //3: Resize the crops to scale size 0.01

        foreach (GameObject field in plowGround)
        {
            // Each scale and position saved below comes after the wipe, so these reset values are
            // what later loads find.
            if (field.activeInHierarchy)
            {
                field.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                field.GetComponent<SaveScaling>().SaveScal();

            }


        }

        foreach (GameObject crop in allCrops)
        {
            if (crop.activeInHierarchy)
            {
                crop.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                crop.GetComponent<SaveScaling>().SaveScal();

            }


        }

        //4: Hide all trees including all objects

        foreach (GameObject tree in trees)
        {
            if (tree.activeInHierarchy)
            {
                // In this group and each group after it, an active object is moved to its parent's
                // origin, turned off, then saved. An object listed in two arrays is reset only by
                // the first, because after that it is no longer active.
                tree.transform.localPosition = new Vector3(0, 0, 0);
                tree.SetActive(false);
                tree.GetComponent<SavePosition>().Save();

            }


        }

        //5: Shrink the size of all plowing walls
        foreach (GameObject scal in scalObjects)
        {
            if (scal.activeInHierarchy)
            {
               
                // Scale 0, not 0.01, and the objects stay active; only their size hides them.
                scal.transform.localScale = new Vector3(0, 0, 0);
                scal.GetComponent<SaveScaling>().SaveScal();

            }


        }

        //6

        foreach (GameObject horizantalEdge in horizantalEdges)
        {
            if (horizantalEdge.activeInHierarchy)
            {
                horizantalEdge.transform.localPosition = new Vector3(0, 0, 0);
                horizantalEdge.SetActive(false);
                horizantalEdge.GetComponent<SavePosition>().Save();

            }


        }

        //7

        foreach (GameObject waterTank in waterTanks)
        {
            if (waterTank.activeInHierarchy)
            {
                waterTank.transform.localPosition = new Vector3(0, 0, 0);
                waterTank.SetActive(false);
                waterTank.GetComponent<SavePosition>().Save();

            }


        }

        //8

        foreach (GameObject waterMill in waterMills)
        {
            if (waterMill.activeInHierarchy)
            {
                waterMill.transform.localPosition = new Vector3(0, 0, 0);
                waterMill.SetActive(false);
                waterMill.GetComponent<SavePosition>().Save();

            }


        }

        //9
        foreach (GameObject waterBarrel in waterBarrels)
        {
            if (waterBarrel.activeInHierarchy)
            {
                waterBarrel.transform.localPosition = new Vector3(0, 0, 0);
                waterBarrel.SetActive(false);
                waterBarrel.GetComponent<SavePosition>().Save();

            }


        }
        //10
        foreach (GameObject well in wells)
        {
            if (well.activeInHierarchy)
            {
                well.transform.localPosition = new Vector3(0, 0, 0);
                well.SetActive(false);
                well.GetComponent<SavePosition>().Save();

            }


        }
        //11
        foreach (GameObject oneHouse in oneHouses)
        {
            if (oneHouse.activeInHierarchy)
            {
                oneHouse.transform.localPosition = new Vector3(0, 0, 0);
                oneHouse.SetActive(false);
                oneHouse.GetComponent<SavePosition>().Save();

            }


        }

        //12
        foreach (GameObject secondHouse in secondHouses)
        {
            if (secondHouse.activeInHierarchy)
            {
                secondHouse.transform.localPosition = new Vector3(0, 0, 0);
                secondHouse.SetActive(false);
                secondHouse.GetComponent<SavePosition>().Save();

            }


        }
        //13
        foreach (GameObject thirdHouse in thirdHouses)
        {
            if (thirdHouse.activeInHierarchy)
            {
                thirdHouse.transform.localPosition = new Vector3(0, 0, 0);
                thirdHouse.SetActive(false);
                thirdHouse.GetComponent<SavePosition>().Save();

            }


        }
        //14
        foreach (GameObject farm in farms)
        {
            if (farm.activeInHierarchy)
            {
                farm.transform.localPosition = new Vector3(0, 0, 0);
                farm.SetActive(false);
                farm.GetComponent<SavePosition>().Save();

            }


        }
        //15
        foreach (GameObject farmSelo in farmSellos)
        {
            if (farmSelo.activeInHierarchy)
            {
                farmSelo.transform.localPosition = new Vector3(0, 0, 0);
                farmSelo.SetActive(false);
                farmSelo.GetComponent<SavePosition>().Save();

            }


        }

        //16
        foreach (GameObject barn in barns)
        {
            if (barn.activeInHierarchy)
            {
                barn.transform.localPosition = new Vector3(0, 0, 0);
                barn.SetActive(false);
                barn.GetComponent<SavePosition>().Save();

            }


        }

        //17

        foreach (GameObject chiken in chickens)
        {
            if (chiken.activeInHierarchy)
            {
                chiken.transform.localPosition = new Vector3(0, 0, 0);
                chiken.SetActive(false);
                chiken.GetComponent<SavePosition>().Save();

            }


        }
        //17
        foreach (GameObject sheep in sheeps)
        {
            if (sheep.activeInHierarchy)
            {
                sheep.transform.localPosition = new Vector3(0, 0, 0);
                sheep.SetActive(false);
                sheep.GetComponent<SavePosition>().Save();

            }


        }
        //18
        foreach (GameObject cow in cows)
        {
            if (cow.activeInHierarchy)
            {
                cow.transform.localPosition = new Vector3(0, 0, 0);
                cow.SetActive(false);
                cow.GetComponent<SavePosition>().Save();

            }


        }
        //19
        foreach (GameObject character in characters)
        {
            if (character.activeInHierarchy)
            {
                character.transform.localPosition = new Vector3(0, 0, 0);
                character.SetActive(false);
                character.GetComponent<SavePosition>().Save();

            }


        }
        //20
        foreach (GameObject field in fields)
        {
            if (field.activeInHierarchy)
            {
                // Turning fields off here can make objects parented under them inactive, so the
                // later groups skip those objects.
                field.transform.localPosition = new Vector3(0, 0, 0);
                field.SetActive(false);
                field.GetComponent<SavePosition>().Save();

            }


        }
        //21
        foreach (GameObject plane in planes)
        {
            if (plane.activeInHierarchy)
            {
                plane.transform.localPosition = new Vector3(0, 0, 0);
                plane.SetActive(false);
                plane.GetComponent<SavePosition>().Save();

            }


        }

        //22
        foreach (GameObject grassField in grassFields)
        {
            if (grassField.activeInHierarchy)
            {
                grassField.transform.localPosition = new Vector3(0, 0, 0);
                grassField.SetActive(false);
                grassField.GetComponent<SavePosition>().Save();

            }


        }

        //23
        foreach (GameObject sunFlowerField in sunFlowerFields)
        {
            if (sunFlowerField.activeInHierarchy)
            {
                sunFlowerField.transform.localPosition = new Vector3(0, 0, 0);
                sunFlowerField.SetActive(false);
                sunFlowerField.GetComponent<SavePosition>().Save();

            }


        }

        //24
        foreach (GameObject sugarCane in sugarCanes)
        {
            if (sugarCane.activeInHierarchy)
            {
                sugarCane.transform.localPosition = new Vector3(0, 0, 0);
                sugarCane.SetActive(false);
                sugarCane.GetComponent<SavePosition>().Save();

            }


        }

        //25
        foreach (GameObject rice in rices)
        {
            if (rice.activeInHierarchy)
            {
                rice.transform.localPosition = new Vector3(0, 0, 0);
                rice.SetActive(false);
                rice.GetComponent<SavePosition>().Save();

            }


        }

        //26
        foreach (GameObject ramp in ramps)
        {
            if (ramp.activeInHierarchy)
            {
                ramp.transform.localPosition = new Vector3(0, 0, 0);
                ramp.SetActive(false);
                // Ramps are the last group; after it, every reset active object has saved its new
                // state.
                ramp.GetComponent<SavePosition>().Save();

            }


        }

        
    }
}
}
