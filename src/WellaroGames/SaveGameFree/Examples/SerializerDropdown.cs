using WellaroGames.SaveGameFree.Serializers;

namespace WellaroGames.SaveGameFree.Examples
{
    /// <summary>
    /// The serializer that the scripts save with.
    /// </summary>
    public class SerializerDropdown
    {
        public static SerializerDropdown Singleton { get; } = new SerializerDropdown();

        public ISaveGameSerializer ActiveSerializer
        {
            get { return SaveGame.Serializer; }
        }
    }
}
