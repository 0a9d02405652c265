/*
 * Acts only when this object is named CollisionPlow and the other object has local scale 0.01. A
 * Plow-tagged object is set to scale 1 at once, with particles spawned at its position. A
 * SunF-tagged object tweens to 0.02 over 0.2 seconds and then saves its scale.
 */
using UnityEngine;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{
public class Plow : MonoBehaviour {

	public GameObject particles;

    private void OnTriggerEnter(Collider other)
    {
       
        // Unity compares Vector3 values approximately, so a scale within float error of 0.01 still
        // matches.
        if(other.gameObject.tag == "Plow" && other.gameObject.transform.localScale == new Vector3(0.01f, 0.01f, 0.01f) && this.gameObject.name == "CollisionPlow")
        {
            // A duration of 0 applies scale 1 at once; this branch saves no scale.
            other.transform.DOScale(1, 0);

            Debug.Log("MyScale Before Saving " + other.transform.localScale);

            Debug.Log("MyScale After Saving " + other.transform.localScale);


            GameObject part = Instantiate(particles, other.transform.position, Quaternion.identity);
            // The spawned particle copy is removed five seconds later.
            Destroy(part, 5);
            
        }


        //If the object colided is CollisionPlow and the colided object is Sunflower or cane
        if(this.gameObject.name == "CollisionPlow")
        {
            if (other.gameObject.tag == "SunF")
            {
                if (other.gameObject.transform.localScale == new Vector3(0.01f, 0.01f, 0.01f))
                {
                    other.transform.DOScale(0.02f, 0.2f).OnComplete(() => {
                        other.GetComponent<SaveScaling>().SaveScal();
                    });

                }


            }

           
        }
        



    }
}
}
