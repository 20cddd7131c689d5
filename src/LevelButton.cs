using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One normal level in the level menu. It shows the level's number and, once the level is
/// unlocked, its stars; pressed, it starts the level.
/// </summary>
public class LevelButton : MonoBehaviour {
    public int levelNumber;
    public ColorSkin currentSkin;
    public Text label;
    public LoadLevel cntr;

    public void updateButton()
    {
        if (PlayerPrefs.GetInt("levelEnabled" + levelNumber) == 1)
        {
            int stars = PlayerPrefs.GetInt("levelStar" + levelNumber);
            label.text = (levelNumber + 1) + (stars > 0 ? " " + new string('*', stars) : "");
        }
        else
        {
            label.text = (levelNumber + 1) + " locked";
        }
    }

    /// <summary>
    /// Starts the level the way loadTimedMode starts rush. A locked level does nothing.
    /// </summary>
    public void doAction()
    {
        if (PlayerPrefs.GetInt("levelEnabled" + levelNumber) != 1) return;
        cntr.lMenu.hideButtons();
        cntr.lMenu.gameObject.SetActive(false);
        cntr.mainControlls.GetComponent<MainControlls>().goDown();
        cntr.initLevel(levelNumber);
    }
}
