// Stand-in for Unity's engine API (UnityEngine), not Unity itself: plain .NET maths written from
// the game's own calls, in Unity's conventions (left-handed, Y up, Z forward, angles in degrees).
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 right => new Vector3(1f, 0f, 0f);

        public float sqrMagnitude => x * x + y * y + z * z;

        public float magnitude => (float)Math.Sqrt((double)x * x + (double)y * y + (double)z * z);

        public Vector3 normalized => Normalize(this);

        /// <summary>The vector scaled to length 1, or zero when it is too short to have a direction.</summary>
        public static Vector3 Normalize(Vector3 value)
        {
            float length = value.magnitude;
            return length > 1e-5f ? value / length : zero;
        }

        /// <summary>From a to b by t, with t clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        /// <summary>Approximate, as in Unity: equal when less than 1e-5 apart.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other)
        {
            if (!(other is Vector3))
            {
                return false;
            }
            Vector3 v = (Vector3)other;
            return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
        }

        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    /// <summary>A rotation. Products apply right to left: (a * b) * v turns v by b, then by a.</summary>
    public struct Quaternion
    {
        private const double Radians = Math.PI / 180.0;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>Turns angle degrees about axis (clockwise looking along the axis, as in Unity).</summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 unit = Vector3.Normalize(axis);
            if (unit.sqrMagnitude == 0f)
            {
                return identity;
            }
            double half = angle * Radians / 2.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(unit.x * s, unit.y * s, unit.z * s, (float)Math.Cos(half));
        }

        /// <summary>Turns z degrees about Z, then x about X, then y about Y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        /// <summary>The angles that Euler takes back, each in 0..360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                double qx = x;
                double qy = y;
                double qz = z;
                double qw = w;
                double norm = qx * qx + qy * qy + qz * qz + qw * qw;
                double s = norm > 0 ? 2.0 / norm : 0;
                // The rotation matrix entries that Euler's order (Y * X * Z) leaves readable.
                double m02 = s * (qx * qz + qw * qy);
                double m12 = s * (qy * qz - qw * qx);
                double m22 = 1 - s * (qx * qx + qy * qy);
                double m10 = s * (qx * qy + qw * qz);
                double m11 = 1 - s * (qx * qx + qz * qz);
                double m00 = 1 - s * (qy * qy + qz * qz);
                double m20 = s * (qx * qz - qw * qy);
                double ax = Math.Asin(Math.Clamp(-m12, -1.0, 1.0));
                double ay;
                double az;
                if (Math.Abs(m12) < 0.999999)
                {
                    ay = Math.Atan2(m02, m22);
                    az = Math.Atan2(m10, m11);
                }
                else
                {
                    ay = Math.Atan2(-m20, m00);
                    az = 0;
                }
                return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
            }
        }

        private static float Wrap(double radians)
        {
            double degrees = radians / Radians % 360.0;
            if (degrees < 0)
            {
                degrees += 360.0;
            }
            float result = (float)degrees;
            return result >= 360f || result == 0f ? 0f : result;
        }

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        /// <summary>Z looks along forward and Y leans toward up; identity for a zero forward.</summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = Vector3.Normalize(forward);
            // A zero forward gives identity here without any message, while Unity, which also
            // returns identity, logs that the look rotation viewing vector is zero.
            if (f.sqrMagnitude == 0f)
            {
                return identity;
            }
            Vector3 r = Vector3.Normalize(Vector3.Cross(upwards, f));
            if (r.sqrMagnitude == 0f)
            {
                // forward is along up: any right angle to it will do.
                r = Vector3.Normalize(Vector3.Cross(Math.Abs(f.y) < 0.9f ? Vector3.up : Vector3.right, f));
            }
            Vector3 u = Vector3.Cross(f, r);
            return FromBasis(r, u, f);
        }

        // The rotation whose matrix has the columns r, u and f.
        private static Quaternion FromBasis(Vector3 r, Vector3 u, Vector3 f)
        {
            double trace = r.x + u.y + f.z;
            double qx;
            double qy;
            double qz;
            double qw;
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                qw = s / 4.0;
                qx = (u.z - f.y) / s;
                qy = (f.x - r.z) / s;
                qz = (r.y - u.x) / s;
            }
            else if (r.x > u.y && r.x > f.z)
            {
                double s = Math.Sqrt(1.0 + r.x - u.y - f.z) * 2.0;
                qw = (u.z - f.y) / s;
                qx = s / 4.0;
                qy = (u.x + r.y) / s;
                qz = (f.x + r.z) / s;
            }
            else if (u.y > f.z)
            {
                double s = Math.Sqrt(1.0 + u.y - r.x - f.z) * 2.0;
                qw = (f.x - r.z) / s;
                qx = (u.x + r.y) / s;
                qy = s / 4.0;
                qz = (f.y + u.z) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + f.z - r.x - u.y) * 2.0;
                qw = (r.y - u.x) / s;
                qx = (f.x + r.z) / s;
                qy = (f.y + u.z) / s;
                qz = s / 4.0;
            }
            return Normalised(qx, qy, qz, qw);
        }

        private static Quaternion Normalised(double qx, double qy, double qz, double qw)
        {
            double length = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
            if (length < 1e-12)
            {
                return identity;
            }
            return new Quaternion((float)(qx / length), (float)(qy / length), (float)(qz / length), (float)(qw / length));
        }

        /// <summary>From a to b by t (clamped to 0..1) the short way round, normalised.</summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
            return Normalised(
                a.x + (sign * b.x - a.x) * t,
                a.y + (sign * b.y - a.y) * t,
                a.z + (sign * b.z - a.z) * t,
                a.w + (sign * b.w - a.w) * t);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float norm = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (norm == 0f)
            {
                return q;
            }
            return new Quaternion(-q.x / norm, -q.y / norm, -q.z / norm, q.w / norm);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + w t + q x t, where t = 2 (q x v).
            Vector3 axis = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(axis, v);
            return v + q.w * t + Vector3.Cross(axis, t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
    }

    public struct Ray
    {
        private Vector3 rayDirection;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            rayDirection = Vector3.Normalize(direction);
        }

        public Vector3 origin { get; set; }

        /// <summary>Always of length 1 (or zero).</summary>
        public Vector3 direction
        {
            get { return rayDirection; }
            set { rayDirection = Vector3.Normalize(value); }
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }

        public float distance { get; set; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f);

        public static Color white => new Color(1f, 1f, 1f);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }
}
