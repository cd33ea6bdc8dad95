using UnityEngine;
using static Build;

/// <summary>Scene "Level", the classic kitchen every classic level ("Level N") uses.</summary>
public static class ClassicScene
{
    public static void Build()
    {
    }
}
