/*
 * Holds a public Assigned flag, which Start sets to false.
 */
using UnityEngine;

public class Ponit : MonoBehaviour {

    public bool Assigned;
    void Start()
    {
        Assigned = false;
    }
    void Update()
    {
    
    
    }

}
