/*
 * Persists the object's local scale under its GameObject name, saving on pause, disable, destroy
 * and quit, and restoring it in Start when loadOnStart is set. Save and Load both use the
 * serializer currently chosen in SerializerDropdown.
 */
using UnityEngine;
using WellaroGames.SaveGameFree;
using WellaroGames.SaveGameFree.Examples;
using WellaroGames.SaveGameFree.Types;

namespace WellaroGames.SaveGameFree.Examples
{

    public class SaveScaling : MonoBehaviour
    {

        private Transform target;
        private string identifier;

       
        public bool loadOnStart = true;

        void Start()
        {
            target = this.transform;
            identifier = this.name;
            if (loadOnStart)
            {
                Load();

            }


        }

        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                SaveScal();
                Debug.Log("On Pause");
            }
            else
            {
                Debug.Log("Resumed");
            }
        }

        void OnDestroy()
        {
            SaveScal();
            Debug.Log("Being Destoryed");
        }

        void OnDisable()
        {
            // Unity calls OnDisable before OnDestroy on teardown, so the scale is written twice
            // then.
            SaveScal();
            Debug.Log("Disabled being called");
        }

        private void OnApplicationQuit()
        {
            SaveScal();
        }

        public void SaveScal()
        {
            // Before Start has run there is no target yet, and no loaded scale to keep.
            if (target == null)
            {
                return;
            }
            Debug.Log(this.name + "   Saving   " + target.localScale);
            SaveGame.Save<Vector3Save>(identifier, target.localScale, SerializerDropdown.Singleton.ActiveSerializer);
            // Reads the just-saved value back by name, which matches identifier once Start has
            // run, in order to log it.
            Debug.Log(SaveGame.Load<Vector3Save>(this.name, SerializerDropdown.Singleton.ActiveSerializer).ToString());

        }

        public void Load()
        {
          
            // An object with no saved scale falls back to unit scale (1, 1, 1) rather than zero,
            // so it stays visible.
            target.localScale = SaveGame.Load<Vector3Save>(identifier, new Vector3Save(1f , 1f , 1f),SerializerDropdown.Singleton.ActiveSerializer);
            Debug.Log(this.name + "     " + target.localScale);
        }

    }

}
