using UnityEngine;

/// <summary>
/// Colours a DrawFigure reads for its body, selection and shadow triangles.
/// </summary>
public class ColorSkin : MonoBehaviour {
    public Sprite startSprite;
    public Color mainColor;
    public Color selectionColor;
    public Color normalShadowColor;
    public Color selectedShadowColor;
    public Color boxesColor;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
