using UnityEngine;

public class NameChanger : MonoBehaviour
{


	// Use this for initialization
	void Start()
	{
        // Logs once when this component starts.
        print("Name Changer Loaded");
	}



}
