/*
 * When this object is named CollisionHarvest and a SunF-tagged collider at scale (1,1,1) enters
 * it, spawns particles for five seconds and instantly shrinks that object to 0.01, so it is not
 * harvested again.
 */
using UnityEngine;
using DG.Tweening;

namespace WellaroGames.SaveGameFree.Examples
{
	public class Harvesting : MonoBehaviour
	{
		public GameObject particles;

		void OnTriggerEnter (Collider other)
		{
				if (gameObject.name == "CollisionHarvest")
				{
					if (other.gameObject.tag == "SunF")
                        if(other.gameObject.transform.localScale == new Vector3(1,1,1))
					{
						GameObject particle = Instantiate (particles, other.transform.position, Quaternion.identity);
						Destroy (particle, 5f);
                        other.transform.DOScale(0.01f, 0.0f);
					}

				}

		
		}

	}
}
