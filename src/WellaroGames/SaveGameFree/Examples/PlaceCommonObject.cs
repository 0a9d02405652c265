/*
 * When a trigger collider with this object's exact name enters, tweens onto it over one second and
 * saves the position on arrival.
 */
using UnityEngine;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{
public class PlaceCommonObject : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if(this.gameObject.name == other.gameObject.name)
        {
            transform.DOMove(other.transform.position, 1).OnComplete(() => { this.gameObject.GetComponent<SavePosition>().Save();});
            
            // Turning the collider off at once stops later triggers from starting another move.
            GetComponent<BoxCollider>().enabled = false;
            
        }
        
    }
}
}
