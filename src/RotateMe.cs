/*
 * Spins its object about the negative z axis at 100 degrees per second.
 */
using UnityEngine;

public class RotateMe : MonoBehaviour {
    void Start () {
		
	}

    void Update()
    {
      

     this.gameObject.transform.Rotate(Vector3.back * 100 * Time.deltaTime);


    }
}
