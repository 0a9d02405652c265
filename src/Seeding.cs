/*
 * When the CollisionSeed object touches a SunF-tagged object that is still at 0.02 scale, that
 * object tweens up to 0.5.
 */
using UnityEngine;
using DG.Tweening;

public class Seeding : MonoBehaviour
{

    private void OnTriggerEnter(Collider other)
    {
        if (this.gameObject.name == "CollisionSeed" && other.gameObject.tag == "SunF" && other.gameObject.transform.localScale == new Vector3(0.02f , 0.02f , 0.02f))
        {
            other.transform.DOScale(0.5f, 0.2f);
        }
       
    }
}
