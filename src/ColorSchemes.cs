using UnityEngine;

/// <summary>
/// The colour skins of the game. currentSkin colours the board, its tiles and the result screen.
/// </summary>
public class ColorSchemes : MonoBehaviour {
    public ColorSkin[] skins;
    public ColorSkin currentSkin;

    /// <summary>
    /// Rush mode: a skin picked at random becomes the current one.
    /// </summary>
    public void randomColor()
    {
        currentSkin = skins[Random.Range(0, skins.Length)];
    }
}
