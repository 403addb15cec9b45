// Stand-in for Unity's host services: Physics (answers from what the runner says is hit), Application, Screen,
// QualitySettings, Cursor, SystemInfo, JsonUtility and WWWForm.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; set; }
        public Vector3 normal { get; set; }
        public Vector3 point { get; set; }
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>What the next raycasts and linecasts hit (the runner's `look`); null hits nothing.</summary>
        public static Collider lookTarget;
        /// <summary>What CheckSphere answers (ground under the feet).</summary>
        public static bool sphereHit = true;

        static bool Hit(out RaycastHit hit)
        {
            bool ok = lookTarget != null && lookTarget.enabled && lookTarget.gameObject.activeInHierarchy;
            // The hit point is the target's own position and the normal is always up, whereas
            // Unity reports the point on the collider's surface and that surface's normal.
            hit = ok ? new RaycastHit { collider = lookTarget, point = lookTarget.transform.position, normal = Vector3.up } : default;
            return ok;
        }

        /// <summary>
        /// The origin, direction, distance and layer mask are ignored here; Unity casts an actual
        /// ray against the scene's colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Hit(out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => Hit(out hitInfo);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) => Hit(out hitInfo);
        /// <summary>
        /// Answers sphereHit whatever the position, radius and mask, whereas Unity tests the sphere
        /// against colliders.
        /// </summary>
        public static bool CheckSphere(Vector3 position, float radius, int layerMask) => sphereHit;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Screen
    {
        public static Resolution[] resolutions { get; } =
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 2560, height = 1440, refreshRate = 60 },
        };

        public static Resolution currentResolution { get; private set; } = resolutions[1];
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height, refreshRate = 60 };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        public static int level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public enum CursorLockMode { None, Locked, Confined }
    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        public static CursorLockMode lockState { get; set; }
        public static bool visible { get; set; } = true;
        public static Texture2D texture;
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }

    public static class SystemInfo
    {
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), new JsonSerializerOptions { IncludeFields = true });
    }

    public class WWWForm
    {
        public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) => fields[fieldName] = value;
    }
}
