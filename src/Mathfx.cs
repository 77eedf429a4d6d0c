using UnityEngine;

public static class Mathfx
{
    /// <summary>
    /// Eases from start to end: slow at both ends, t²(3−2t).
    /// </summary>
    public static float Hermite(float start, float end, float t)
    {
        return Mathf.Lerp(start, end, t * t * (3.0f - 2.0f * t));
    }
}
