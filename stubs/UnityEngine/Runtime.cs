// Stand-in for the Unity engine (not the engine itself): time, input, camera, physics queries, gizmos and the
// application calls that the scripts in src/ make. Nothing is rendered and no physics is simulated.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        /// <summary>
        /// Set by the host (the example's tap command) where the engine would read the pointer.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        /// <summary>
        /// The screen point (x, y) casts straight down from (camera x + x, camera height, camera z + y).
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 from = transform.position;
            return new Ray(new Vector3(from.x + pos.x, from.y, from.z + pos.y), Vector3.down);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled BoxCollider of an active object, its box scaled with the object.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (GameObject go in EngineLoop.Objects)
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                if (box == null || !box.enabled || !go.activeInHierarchy)
                {
                    continue;
                }
                Vector3 scale = go.transform.lossyScale;
                Vector3 center = go.transform.position + Vector3.Scale(box.center, scale);
                Vector3 size = Vector3.Scale(box.size, scale);
                float enter = 0f;
                float exit = float.PositiveInfinity;
                for (int axis = 0; axis < 3; axis++)
                {
                    float half = Math.Abs(size[axis]) / 2f;
                    float near = (center[axis] - half - ray.origin[axis]) / ray.direction[axis];
                    float far = (center[axis] + half - ray.origin[axis]) / ray.direction[axis];
                    if (float.IsNaN(near) || float.IsNaN(far))
                    {
                        enter = float.PositiveInfinity;
                    }
                    enter = Math.Max(enter, Math.Min(near, far));
                    exit = Math.Min(exit, Math.Max(near, far));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.point = ray.origin + ray.direction * enter;
                    hitInfo.transform = go.transform;
                }
            }
            return nearest < float.PositiveInfinity;
        }
    }

    /// <summary>
    /// Prints what the editor would draw.
    /// </summary>
    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
            Debug.Log("Gizmos line " + from + " to " + to + " " + color);
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Debug.Log("Gizmos wire sphere at " + center + " radius " + radius + " " + color);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The save folder: a folder of the user's local application data unless the host sets another.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FarmGame");

        /// <summary>
        /// Loads the scene at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            EngineLoop.LoadAtEndOfFrame(name);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class AsyncOperation
    {
        internal readonly string scene;

        internal AsyncOperation(string scene)
        {
            this.scene = scene;
        }

        public float progress { get; internal set; }

        public bool allowSceneActivation { get; set; } = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineLoop.LoadAsync(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount = 1f;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
    }
}
