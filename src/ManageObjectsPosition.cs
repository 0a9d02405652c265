/*
 * Moves one shared marker object through fixed lists of scene positions, one list per building
 * kind, and shows its bl_Hud each time. Each position method has its own counter: a call places
 * the marker at the entry whose index equals the counter, then advances the counter, so repeated
 * calls step through the list in order. Once a counter reaches its list length, further calls only
 * advance the counter and leave the marker where it is. HidAllPositions deactivates the marker and
 * hides its HUD.
 */
using UnityEngine;

public class ManageObjectsPosition : MonoBehaviour {

    public GameObject indicator;
    public GameObject[] edgesPositions;
    public GameObject[] house1Positions;
    public GameObject[] house2Positions;
    public GameObject[] house3Positions;
    public GameObject[] farmHouse;
    public GameObject[] barn;
    /// <summary>
    /// Each counter starts at zero and holds the index of the next position its method will use.
    /// </summary>
    int edgCount;
    int countHouse1;
    int countHouse2;
    int countHouse3;
    int countFarm;
    int countBarn;

    /// <summary>
    /// This marker must carry a bl_Hud component, because every show and hide call fetches it.
    /// </summary>
    public GameObject buPosition;
    public void House1Position()
    {
        // Every index is visited, but only the one equal to countHouse1 acts. For example, with
        // three positions the first call uses index 0, the third uses index 2, and a fourth call
        // moves nothing.
        for (int i = 0; i < house1Positions.Length; i++)
            if (i == countHouse1)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = house1Positions[i].transform.position;
            }
            
        countHouse1++;
    }

    public void EdgePositions()
    {
        for (int i = 0; i < edgesPositions.Length; i++)
            if (i == edgCount)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = edgesPositions[i].transform.position;
            }

        edgCount++;
        
    }
    public void House2Position()
    {
        for (int i = 0; i < house2Positions.Length; i++)
            if (i == countHouse2)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = house2Positions[i].transform.position;
            }

        countHouse2++;
    }
    public void House3Position()
    {
        for (int i = 0; i < house3Positions.Length; i++)
            if (i == countHouse3)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = house3Positions[i].transform.position;
            }

        countHouse3++;
    }

    public void FarmPosition()
    {
        for (int i = 0; i < farmHouse.Length; i++)
            if (i == countFarm)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = farmHouse[i].transform.position;
            }

        countFarm++;
    }

    public void BarnPosition()
    {
        for (int i = 0; i < barn.Length; i++)
            if (i == countBarn)
            {
                buPosition.SetActive(true);
                buPosition.GetComponent<bl_Hud>().Show();
                buPosition.transform.position = barn[i].transform.position;
            }

        countBarn++;
    }


    public void HidAllPositions()
    {
        // Counters are not reset here, so a later call resumes at the next unused position.
        buPosition.SetActive(false);
        buPosition.GetComponent<bl_Hud>().Hide();
    }
}
