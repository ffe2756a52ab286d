// A stand-in for the Unity engine, which hosts the scripts of src/ and is not rebuilt here:
// the values, maths, time, input and log that src/ calls.
namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// t is clamped to 0..1.
        /// </summary>
        public static Color Lerp(Color from, Color to, float t)
        {
            t = Mathf.Clamp(t, 0, 1);
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
                from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return System.Math.Max(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        /// <summary>
        /// Runs from 0 up to length and back down as t grows.
        /// </summary>
        public static float PingPong(float t, float length)
        {
            float along = t - (float)System.Math.Floor(t / (2 * length)) * 2 * length;
            return length - System.Math.Abs(along - length);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed
        {
            set { generator = new System.Random(value); }
        }

        /// <summary>
        /// The maximum is excluded; an empty range gives min.
        /// </summary>
        public static int Range(int min, int max)
        {
            return min < max ? generator.Next(min, max) : min;
        }

        /// <summary>
        /// Both ends are included.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public static class Input
    {
        public static float GetAxis(string axisName)
        {
            return axisName == "Mouse X" ? Host.mouseX : axisName == "Mouse Y" ? Host.mouseY : 0;
        }
    }

    /// <summary>
    /// The log goes to standard error, so that the screen on standard output stays readable.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.Error.WriteLine(message);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
