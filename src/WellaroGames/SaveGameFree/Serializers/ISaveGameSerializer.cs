namespace WellaroGames.SaveGameFree.Serializers
{
    /// <summary>
    /// Turns a saved value into the text of its file and back.
    /// </summary>
    public interface ISaveGameSerializer
    {
        string Serialize<T>(T obj);

        T Deserialize<T>(string text);
    }
}
