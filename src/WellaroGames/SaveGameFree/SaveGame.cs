using System.IO;
using UnityEngine;
using WellaroGames.SaveGameFree.Serializers;

namespace WellaroGames.SaveGameFree
{
    /// <summary>
    /// Saves and loads values by identifier. Each identifier is kept as one file in SavePath.
    /// </summary>
    public static class SaveGame
    {
        private static string savePath;

        /// <summary>
        /// The serializer of the calls that name none, and the one SerializerDropdown offers.
        /// </summary>
        public static readonly ISaveGameSerializer Serializer = new SaveGameJsonSerializer();

        /// <summary>
        /// The engine's persistentDataPath unless set.
        /// </summary>
        public static string SavePath
        {
            get { return savePath ?? Application.persistentDataPath; }
            set { savePath = value; }
        }

        public static void Save<T>(string identifier, T obj)
        {
            Save(identifier, obj, Serializer);
        }

        public static void Save<T>(string identifier, T obj, ISaveGameSerializer serializer)
        {
            Directory.CreateDirectory(SavePath);
            File.WriteAllText(PathOf(identifier), serializer.Serialize(obj));
        }

        public static T Load<T>(string identifier, ISaveGameSerializer serializer)
        {
            return Load(identifier, default(T), serializer);
        }

        public static T Load<T>(string identifier, T defaultValue)
        {
            return Load(identifier, defaultValue, Serializer);
        }

        /// <summary>
        /// With nothing saved under the identifier, the default it was given comes back.
        /// </summary>
        public static T Load<T>(string identifier, T defaultValue, ISaveGameSerializer serializer)
        {
            string path = PathOf(identifier);
            return File.Exists(path) ? serializer.Deserialize<T>(File.ReadAllText(path)) : defaultValue;
        }

        public static void Delete(string identifier)
        {
            if (File.Exists(PathOf(identifier)))
            {
                File.Delete(PathOf(identifier));
            }
        }

        /// <summary>
        /// Deletes every saved file in that folder.
        /// </summary>
        public static void DeleteAll(string path)
        {
            if (Directory.Exists(path))
            {
                foreach (string file in Directory.GetFiles(path))
                {
                    File.Delete(file);
                }
            }
        }

        /// <summary>
        /// Clears every value saved in SavePath.
        /// </summary>
        public static void Clear()
        {
            DeleteAll(SavePath);
        }

        private static string PathOf(string identifier)
        {
            return Path.Combine(SavePath, identifier);
        }
    }
}
