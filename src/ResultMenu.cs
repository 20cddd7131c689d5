/*
 * Animates a level result screen. resetObjects hides the stars, makes the grey stars transparent,
 * lowers the buttons and moves the black line two screen widths left, caching positions, scale and
 * color the first time it runs. ShowAnimation recolors the texts and star sprites from the current
 * skin and then starts a chain of animations. animateBlackLine slides the line back, and when it
 * finishes animateStars raises and grows the earned stars, fades in the grey stars and raises the
 * buttons. These tweens move objects relative to their current spots, so resetObjects should run
 * before ShowAnimation.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResultMenu : MonoBehaviour
{
    public GameObject[] stars;
    public GameObject[] greyStars;
    public GameObject blackLine;
    public GameObject[] buttons;
    public Color fromColor;
    public Color toColor;
    public int currentStarsCount;
    public AlphaTrasperacyOnGui trQuad;
    /// <summary>
    /// Grey star color with alpha set to 0, captured on the first reset. Color.clear means it has
    /// not been captured yet.
    /// </summary>
    public Color newColor = Color.clear;
    public Text resultText;
    public Text levelText;
    /// <summary>
    /// -1 means the stars' original height has not been captured yet.
    /// </summary>
    float newStarY = -1f;
    /// <summary>
    /// Has room for three buttons. A zero entry means that button's lowered position is not cached
    /// yet.
    /// </summary>
    Vector3[] initButtonsPositions = {Vector3.zero, Vector3.zero,Vector3.zero};
    Vector3 newScale = Vector3.zero;
    void Start()
    {
    }
    void Update()
    {
    }
    Color copyColor(Color inputColor)
    {
        Color newColor = new Color(inputColor.r, inputColor.g, inputColor.b, inputColor.a);
        return newColor;
    }
    Vector3 copyVector(Vector3 inputVector)
    {
        return new Vector3(inputVector.x, inputVector.y, inputVector.z);
    }
    public void resetObjects()
    {
        GameObject obj = null;
        Vector3 pos;
        for (int i = 0; i < buttons.Length; i++)
        {
            obj = buttons[i];
            Destroy(obj.GetComponent<iTween>());
            // The first reset stores a position 400 below the button's current one. Later resets
            // return to that stored position rather than lowering the button again.
            if(initButtonsPositions[i] == Vector3.zero)
            {
                pos = copyVector(obj.transform.position);
                pos.y -= 400;
                initButtonsPositions[i] = pos;
            }
            obj.transform.position = initButtonsPositions[i];
        }
        for (int i = 0; i < greyStars.Length; i++)
        {
            obj = greyStars[i];
            Destroy(obj.GetComponent<iTween>());
            // Only the first grey star's color is sampled, and every grey star then gets that
            // color.
            if (newColor == Color.clear) {
                newColor = copyColor(obj.GetComponent<Image>().color);
                newColor.a = 0;
            }
            obj.GetComponent<Image>().color = newColor;
            obj.SetActive(false);

        }
        for (int i = 0; i < stars.Length; i++)
        {
            obj = stars[i];
            Destroy(obj.GetComponent<iTween>());
            if(newScale == Vector3.zero)
            {
                newScale = copyVector(obj.transform.localScale);
            }
            // Stars are placed 100 below the height captured on the first reset, wherever earlier
            // animations left them.
            if(newStarY == -1)
            {
                newStarY = obj.transform.position.y;
            }
            pos = copyVector(obj.transform.position);
            pos.y = newStarY;
            pos.y -= 100;
            obj.transform.position = pos;
            obj.SetActive(false);
            // Stars start at zero scale, and animateStars grows them back to newScale.
            obj.transform.localScale = Vector3.zero;
        }
        Destroy(blackLine.GetComponent<iTween>());
        pos = copyVector(blackLine.transform.position);
        Vector3 newPos = copyVector(pos);
        // The line is shifted relative to where it currently stands. animateBlackLine shifts it
        // the same distance back.
        newPos.x -= Camera.main.pixelWidth * 2;
        blackLine.transform.position = newPos;
    }
    void animateStars()
    {
        float duration = 1;
        GameObject star = null;
        // currentStarsCount must not exceed stars.Length. Star delays step by 0.2 s, so the third
        // star starts at 0.4 s.
        for (int i = 0; i < currentStarsCount; i++)
        {
            star = stars[i];
            Vector3 pos = copyVector(star.transform.position);
            Vector3 oldPos = copyVector(pos);
            oldPos.y += 100;
            star.SetActive(true);
            iTween.MoveTo(star, iTween.Hash(
                    "time", duration,
                    "position", oldPos, 
                    "delay", (i) * duration*(1/5f)
            ));
            iTween.ScaleTo(star, iTween.Hash(
                    "time", duration,
                    "scale", newScale,
                    "delay", (i) * duration * (1 / 5f)
            ));

        }
        // Grey stars fade in only when at least one star was earned.
        if(currentStarsCount != 0)
        {
            animateGreyStars();
        }
        animateBottomButtons();
    }
    void animateGreyStars()
    {
        Color toColorValue = copyColor(newColor);
        toColorValue.a = 1;
        for (int i = 0; i < greyStars.Length; i++)
        {
            greyStars[i].SetActive(true);
        }
        // The color is tweened on this object, and each step is passed to onColorUpdate by name.
        // The grey stars go from alpha 0 to 1 over one second.
        iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", newColor,
                "to", toColorValue,
                "onupdate", "onColorUpdate",
                "time", 1f
        ));
    }
    void onColorUpdate(Color val)
    {
        for (int i = 0; i < greyStars.Length; i++)
        {
            greyStars[i].GetComponent<Image>().color = val;
        }
    }
    void animateBottomButtons()
    {
        float duration = 1;
        GameObject button = null;
        for (int i = 0; i < buttons.Length; i++)
        {
            button = buttons[i];
            Vector3 pos = copyVector(button.transform.position);
            Vector3 oldPos = copyVector(pos);
            oldPos.y += 400;
            // Buttons rise 400 units back to their pre-reset height. The first starts at 0.6 s and
            // each later one 0.2 s after the previous, so three buttons start at 0.6, 0.8 and 1.0
            // s.
            iTween.MoveTo(button, iTween.Hash(
                    "time", duration,
                    "position", oldPos,
                    "delay", 3*(duration * (1 / 5f))+ (i) * duration * (1 / 5f)
            ));
        }
    }
    void OnDisabled()
    {

    }
    void animateBlackLine()
    {
        Vector3 pos = copyVector(blackLine.transform.position);
        Vector3 newPos = copyVector(pos);
        newPos.x += Camera.main.pixelWidth * 2;
        // Once the line has slid in, animateStars is invoked by name on this object, so the stars
        // wait for the line.
        iTween.MoveTo(blackLine, iTween.Hash(
                "time", 1,
                "position", newPos,
                "oncompletetarget", this.gameObject,
                "oncomplete", "animateStars"
        ));
    }
    public void ShowAnimation(int currentStarsCount, int currLevel)
    {
        // The first button is hidden on levels 45 and 46 and shown on all other levels.
        if(currLevel == 45 || currLevel == 46)
        {
            buttons[0].SetActive(false);
        } else
        {
            buttons[0].SetActive(true);
        }

        // Requires a scene object named ColorSchemes that has a ColorSchemes component.
        ColorSkin colorSkin = GameObject.Find("ColorSchemes").GetComponent<ColorSchemes>().currentSkin;
        resultText.color = colorSkin.selectionColor;
        levelText.color = colorSkin.selectionColor;
        foreach (GameObject star in stars)
        {
            star.GetComponent<Image>().sprite = colorSkin.startSprite;
        }



        // Stored for animateStars, which runs only after the line animation completes.
        this.currentStarsCount = currentStarsCount;
        animateBlackLine();

    }
}
