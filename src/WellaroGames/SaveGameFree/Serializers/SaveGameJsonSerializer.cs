using System.Text.Json;

namespace WellaroGames.SaveGameFree.Serializers
{
    /// <summary>
    /// JSON through the framework's own serializer; public fields are written, as Vector3Save keeps its values in them.
    /// </summary>
    public class SaveGameJsonSerializer : ISaveGameSerializer
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public string Serialize<T>(T obj)
        {
            return JsonSerializer.Serialize(obj, options);
        }

        public T Deserialize<T>(string text)
        {
            return JsonSerializer.Deserialize<T>(text, options);
        }
    }
}
