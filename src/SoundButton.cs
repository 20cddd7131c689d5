/*
 * Toggles game sound through cntr's audio effects and swaps the button sprite to match. Start must
 * first find the child named Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour {
    private Image img;
    public Sprite soundOn;
    public Sprite soundOff;
    public LoadLevel cntr;


	// Use this for initialization
	void Start () {
        img = transform.FindChild("Image").gameObject.GetComponent<Image>();

    }
	
    public void doAction()
    {
        cntr.audioEffects.muteAllSounds();
        // mute is read after toggling, so the sprite shows the new state.
        if (cntr.audioEffects.mute)
        {
            img.sprite = soundOff;
        } else
        {
            img.sprite = soundOn;
        }
        
    }
}
