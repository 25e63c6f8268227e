// Stand-in for the Unity engine (not Unity): physics queries, parts, input, storage and UI, with no physics
// simulation, no drawing and no devices; a host sets input, sends contacts and moves bodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new(1, 1, 1);
    }

    public struct RaycastHit { public Collider collider; }

    public record struct ContactPoint(Vector3 normal);

    /// <summary>A contact, filled by a host: gameObject is the other object.</summary>
    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
        public Vector3 relativeVelocity;
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
    }

    public static class Physics
    {
        public static Vector3 gravity = new(0, -9.81f, 0);

        /// <summary>The nearest box of an active object within maxDistance; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            direction = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            foreach (var g in GameObject.all)
                foreach (var c in g.components)
                {
                    if (!g.activeSelf || c is not BoxCollider box) continue;
                    Vector3 p = box.transform.position + box.center;
                    float[] mid = { p.x, p.y, p.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
                    float near = 0, far = maxDistance;
                    bool inside = true;
                    for (int i = 0; i < 3; i++)
                    {
                        float lo = mid[i] - half[i] - o[i], hi = mid[i] + half[i] - o[i];
                        inside &= lo <= 0 && hi >= 0;
                        if (d[i] == 0) { if (lo > 0 || hi < 0) far = -1; continue; }
                        near = Math.Max(near, Math.Min(lo / d[i], hi / d[i]));
                        far = Math.Min(far, Math.Max(lo / d[i], hi / d[i]));
                    }
                    if (!inside && near <= far) { hit.collider = box; maxDistance = near; }
                }
            return hit.collider;
        }
    }

    [Flags] public enum CollisionFlags { None = 0, Below = 4 }

    /// <summary>The ground is the plane y = 0.</summary>
    public class CharacterController : Collider
    {
        public CollisionFlags Move(Vector3 motion)
        {
            var p = transform.position + motion;
            var flags = p.y < 0 ? CollisionFlags.Below : CollisionFlags.None;
            if (p.y < 0) p.y = 0;
            transform.position = p;
            return flags;
        }
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force * Time.deltaTime;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once set, unlike Unity, where it turns false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Renderer : Component { public bool enabled = true; }
    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class Material : Object { public Texture mainTexture; }
    public class AudioClip : Object { }
    public class LensFlare : Component { }
    public class Camera : Component { }
    public class GUIStyle { }

    public static class GUI
    {
        public static List<(Rect rect, Texture texture)> drawn = new();
        public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, image));
    }

    public static class Input
    {
        public static Dictionary<string, float> axes = new();
        public static HashSet<string> buttons = new();
        public static Vector3 mousePosition;
        public static float GetAxis(string name) => axes.GetValueOrDefault(name);
        public static bool GetButton(string name) => buttons.Contains(name);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new();
        /// <summary>
        /// Values are kept in memory only and lost at exit, unlike Unity, which stores them between
        /// runs.
        /// </summary>
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    /// <summary>
    /// Does nothing here; Unity frees assets that are no longer referenced.
    /// </summary>
    public static class Resources { public static void UnloadUnusedAssets() { } }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text; }
    public class Image : Graphic { }
}
