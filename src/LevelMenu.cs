using UnityEngine;

/// <summary>
/// The level-select panel: one button per normal level, shown a page at a time.
/// </summary>
public class LevelMenu : MonoBehaviour {
    public GameObject[] buttons;
    public int buttonsOnPage = 16;
    int currentPage = 0;

    /// <summary>
    /// Every way into the level menu enables the panel, so it always shows the current locks and
    /// stars.
    /// </summary>
    void OnEnable()
    {
        updateAllButtons();
        showButtons();
    }

    public void moveRight()
    {
        if ((currentPage + 1) * buttonsOnPage >= buttons.Length) return;
        currentPage++;
        showButtons();
    }

    public void moveLeft()
    {
        if (currentPage == 0) return;
        currentPage--;
        showButtons();
    }

    public void showButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetActive(i / buttonsOnPage == currentPage);
        }
    }

    public void hideButtons()
    {
        foreach (GameObject button in buttons)
        {
            button.SetActive(false);
        }
    }

    public void updateAllButtons()
    {
        foreach (GameObject button in buttons)
        {
            button.GetComponent<LevelButton>().updateButton();
        }
    }
}
