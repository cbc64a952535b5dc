using UnityEngine;

/// <summary>
/// Input axes for every platform; on a phone the on-screen pedals set the "Vertical" axis.
/// </summary>
public static class CrossPlatformInput
{
    public static float GetAxis(string name)
    {
        return Input.GetAxis(name);
    }
}
