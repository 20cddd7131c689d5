/*
 * Plays game sounds from the AudioSource components on one shared object, picking each by a fixed
 * index, and one toggle mutes them along with the main camera's audio. Sources are gathered only
 * in Start, so play calls rely on that having run and on the pack holding at least four sources.
 */
using UnityEngine;

public class AudioEffects : MonoBehaviour {

    public GameObject audioSorcePack;
    AudioSource[] sources = new AudioSource[0];
    public bool mute = false;

	// Use this for initialization
	void Start () {
        sources = audioSorcePack.GetComponents<AudioSource>();
        Debug.Log("---->" + sources.Length);
	}
	
	public void playClickSound()
    {
        if (mute) return;
        sources[0].Play();
    }

    public void playButtonClickSound()
    {
        if (mute) return;
        sources[3].Play();
    }

    // PLAY WHEN WON
    public void playWinSound()
    {
        if (mute) return;
        sources[2].Play();
    }


    // PLAY WHEN LEVEL END
    public void playLevelEndSound()
    {
        if (mute) return;
        sources[1].Play();
    }

    /// <summary>
    /// Flips the mute flag, then sets every gathered source and the camera's source to match it.
    /// </summary>
    public void muteAllSounds()
    {
        if (!mute)
        {
            mute = true;
            Camera.main.audio.mute = true;
            foreach (AudioSource snd in sources)
            {
                snd.mute = true;
            }
        }else
        {
            mute = false;
            Camera.main.audio.mute = false;
            foreach (AudioSource snd in sources)
            {
                snd.mute = false;
            }
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
