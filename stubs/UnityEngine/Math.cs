// Stand-in for the Unity engine, which can't run here: vectors, rotations, colours, randomness,
// and a world whose ground is the plane y = 0 on the Default layer, all of it walkable NavMesh.
using System;

namespace UnityEngine {

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components here, where Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized => this * (1 / magnitude);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(new Vector3(1, 0, 0), x) * Axis(Vector3.forward, z);

        /// <summary>Faces forward with no roll; a zero vector gives identity.</summary>
        public static Quaternion LookRotation(Vector3 forward) => Euler(
            Degrees(Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z))), Degrees(Math.Atan2(forward.x, forward.z)), 0);

        static float Degrees(double radians) => (float)(radians * 180 / Math.PI);

        static Quaternion Axis(Vector3 axis, float degrees) {
            double half = degrees * Math.PI / 360;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v) {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
    }

    public struct Color {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public struct Color32 {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static Vector3 insideUnitSphere {
            get {
                Vector3 v;
                do v = new Vector3(Unit(), Unit(), Unit()); while (v.magnitude > 1);
                return v;
            }
        }

        static float Unit() => (float)random.NextDouble() * 2 - 1;

        /// <summary>An int from min to max, max excluded.</summary>
        public static int RandomRange(int min, int max) => random.Next(min, max);
    }

    public struct RaycastHit {
        public Vector3 point, normal;
    }

    public static class Physics {
        /// <summary>Where the ray meets the ground plane, within maxDistance along it.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
            Vector3 d = direction.normalized;
            float t = -origin.y / d.y;
            // Of the layer mask only the Default bit is read; any other set bits are ignored.
            bool hit = (layerMask & 1) != 0 && t >= 0 && t <= maxDistance;
            hitInfo = hit ? new RaycastHit { point = new Vector3(origin.x + d.x * t, 0, origin.z + d.z * t), normal = Vector3.up } : default;
            return hit;
        }
    }
}

namespace UnityEngine.AI {

    public struct NavMeshHit {
        public Vector3 position;
    }

    public static class NavMesh {
        /// <summary>The nearest ground point, when it is within maxDistance.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
            hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
            return (areaMask & 1) != 0 && Math.Abs(sourcePosition.y) <= maxDistance;
        }
    }
}
