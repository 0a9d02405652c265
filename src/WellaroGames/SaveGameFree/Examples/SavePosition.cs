/*
 * Saves the object's world position under its GameObject name when the application quits. If
 * loadOnStart is set, Start restores that position, falling back to the origin when nothing has
 * been saved.
 */
using UnityEngine;
using WellaroGames.SaveGameFree;
using WellaroGames.SaveGameFree.Examples;
using WellaroGames.SaveGameFree.Types;

namespace WellaroGames.SaveGameFree.Examples
{

    public class SavePosition : MonoBehaviour
    {

        private Transform target;
        private string identifier;

        [SerializeField]
        public bool loadOnStart = true;

        void Start()
        {
            target = this.gameObject.transform;
            // The name is the save key, so objects sharing a name overwrite each other's position.
            identifier = this.gameObject.name;
            if (loadOnStart)
            {
                Load();
                
            }

            
        }

       
        private void OnApplicationQuit()
        {
            Save();
        }

        public void Save()
        {
            SaveGame.Save<Vector3Save>(identifier, target.position, SerializerDropdown.Singleton.ActiveSerializer);
        }
        public void ResetPosition()
        {
            SaveGame.Delete(identifier);
        }
        public void Load()
        {
            target.position = SaveGame.Load<Vector3Save>(identifier, Vector3.zero, SerializerDropdown.Singleton.ActiveSerializer);
        }

    }

}
