// Stand-in for the engine's value types and helpers: Vector3, Quaternion, Mathf, Random and
// Debug (written to the console).
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// Rotation is not modelled: a rotation is only carried from one transform to another.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to but not including max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            System.Console.WriteLine("ERROR: " + message);
        }
    }
}
