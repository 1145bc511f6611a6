// Stand-in for the Unity engine (not Unity itself): values, maths, output, physics and UI, plainly.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        /// <summary>
        /// Any index other than 0 or 1 returns z in this stub, whereas Unity's Vector3 indexer
        /// throws for an index outside 0 to 2.
        /// </summary>
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>A rotation, kept as its Euler angles in degrees (0 to 360).</summary>
    public struct Quaternion
    {
        Vector3 angles;
        public Vector3 eulerAngles => angles;
        /// <summary>
        /// This stub stores the Euler angles exactly as given, wrapped into 0 to 360, so
        /// eulerAngles returns the same triple. Unity stores a unit quaternion, and its eulerAngles
        /// may return a different but equivalent triple.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        static float Wrap(float a) => (a % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) => source.Next(min, max);
        /// <summary>
        /// The maximum is never returned here, because NextDouble is below 1; Unity's float Range
        /// includes the maximum.
        /// </summary>
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// The "Error: " prefix exists only in this stub, and the level tests search for it; Unity
        /// logs the message without it.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        /// <summary>
        /// This does nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public static class Application
    {
        /// <summary>Settable here, so that a test can go offline.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public struct RaycastHit { public Vector3 point; }

    public static class Physics
    {
        /// <summary>Hits the nearest box (position and localScale) of an active collider that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            bool hit = false;
            foreach (var c in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()))
            {
                // The box uses only position and localScale, so rotation and the collider's real
                // shape are ignored, unlike Unity's physics.
                Vector3 half = c.transform.localScale * 0.5f, lo = c.transform.position - half, hi = c.transform.position + half;
                float enter = float.MinValue, exit = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    if (direction[i] == 0)
                    {
                        if (origin[i] < lo[i] || origin[i] > hi[i]) exit = float.MinValue;
                        continue;
                    }
                    float t1 = (lo[i] - origin[i]) / direction[i], t2 = (hi[i] - origin[i]) / direction[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter >= 0 && enter <= exit && enter <= maxDistance)
                {
                    maxDistance = enter;
                    hitInfo.point = origin + direction * enter;
                    hit = true;
                }
            }
            return hit;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}
