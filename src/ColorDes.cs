using UnityEngine;

/// <summary>
/// Colour helpers for DrawnFinal's brush: Compare tells whether a pixel already holds the brush
/// colour, and ColorFaceUp gives what such a pixel becomes under the brush in INVISIONBOUND mode.
/// </summary>
public class ColorDes
{
    // Pixels are compared by colour only, so a faded copy of the brush colour still counts.
    private const float tolerance = 0.01f;

    public static bool Compare(Color pixel, Color brush)
    {
        return Mathf.Abs(pixel.r - brush.r) < tolerance
            && Mathf.Abs(pixel.g - brush.g) < tolerance
            && Mathf.Abs(pixel.b - brush.b) < tolerance;
    }

    /// <summary>
    /// A pixel that already holds the colour is brought up to it at full strength, unlike the
    /// lighter, fainter tints given to pixels beside it.
    /// </summary>
    public static Color ColorFaceUp(Color color)
    {
        return new Color(color.r, color.g, color.b, 1f);
    }
}
