// Stand-in for the Unity engine's AnimationCurve and Random. A curve evaluates straight lines
// between its keys, held flat before the first and after the last. Random is seeded (0 unless the
// host says otherwise), so runs repeat.
namespace UnityEngine
{
    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1];
                    Keyframe b = keys[i];
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public static class Random
    {
        static System.Random s_random = new System.Random(0);

        /// <summary>The host's part: starts the sequence again from the seed.</summary>
        public static void InitState(int seed)
        {
            s_random = new System.Random(seed);
        }

        /// <summary>Setting it starts the sequence again from that seed.</summary>
        public static int seed
        {
            set { s_random = new System.Random(value); }
        }

        /// <summary>From 0 to 1.</summary>
        public static float value
        {
            get { return (float)s_random.NextDouble(); }
        }

        /// <summary>A point inside the circle of radius 1.</summary>
        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = s_random.NextDouble() * 2 * System.Math.PI;
                float r = (float)System.Math.Sqrt(s_random.NextDouble());
                return new Vector2(r * (float)System.Math.Cos(angle), r * (float)System.Math.Sin(angle));
            }
        }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)s_random.NextDouble() * (max - min);
        }

        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_random.Next(min, max);
        }
    }
}
