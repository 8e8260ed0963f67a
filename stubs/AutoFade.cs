// Stand-in for the AutoFade screen fade: no renderer draws the fade, so the level loads at once.
using UnityEngine;

public static class AutoFade
{
    public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color)
    {
        Application.LoadLevel(level);
    }
}
