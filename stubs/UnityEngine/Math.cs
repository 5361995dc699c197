// Stand-in for the Unity engine, which is not rebuilt here: the vector, rotation and math members
// that the scripts call, computing for real.
namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 forward = new(0, 0, 1);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

// Keeps the Euler angles, in degrees, that it was made from.
public struct Quaternion
{
    internal Vector3 angles;
    public static Quaternion Euler(float x, float y, float z) => new() { angles = new(x, y, z) };

    // Rolls about z, then pitches about x, then yaws about y.
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 a = q.angles * (MathF.PI / 180);
        (v.x, v.y) = Turn(v.x, v.y, a.z);
        (v.y, v.z) = Turn(v.y, v.z, a.x);
        (v.z, v.x) = Turn(v.z, v.x, a.y);
        return v;
    }

    // Turns the point (p, q) of a plane by angle radians, from the p axis toward the q axis.
    static (float, float) Turn(float p, float q, float angle) =>
        (p * MathF.Cos(angle) - q * MathF.Sin(angle), p * MathF.Sin(angle) + q * MathF.Cos(angle));
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    public static int RoundToInt(float f) => (int)MathF.Round(f);

    // A critically damped spring toward target, taken the shorter way round, that settles in
    // about smoothTime seconds of Time.deltaTime.
    public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
    {
        float offset = current - target;
        offset = ((offset % 360) + 540) % 360 - 180;
        float omega = 2 / smoothTime, decay = MathF.Exp(-omega * Time.deltaTime);
        float push = (currentVelocity + omega * offset) * Time.deltaTime;
        currentVelocity = (currentVelocity - omega * push) * decay;
        return current - offset + (offset + push) * decay;
    }
}
