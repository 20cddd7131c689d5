/*
 * Fades the Image on this object between two colors with iTween. It turns the object on before a
 * fade in and off after a fade out. Each fade stores an optional callback and starts a 0.6-second
 * ValueTo. Every step goes to testOnUpdate, and the callback runs once the tween finishes.
 */
using UnityEngine;
using UnityEngine.UI;
public class AlphaTrasperacyOnGui : MonoBehaviour {
	public Color fromColor;
	public Color toColor;
	Image  img;
	System.Action callback;
	string currentAction;
	public bool processOn = false;
	private float time = 0.6f;
	public Image imgimg;
	void Start () {
		imgimg.enabled = true;
		iTween.Init (gameObject);


		this.gameObject.SetActive (true); 
	}

	void setInactive(){
		this.gameObject.SetActive (false); 
	}
	public void FadeOut(System.Action callback = null)
	{
         this.callback = callback;
        // The Image is looked up on each fade and kept in img, which testOnUpdate writes on every
        // tween step.
        img = this.GetComponent<Image>();
		img.color = toColor;
        iTween.ValueTo (gameObject, iTween.Hash ("name", "fadeOut", "from", toColor, "to", fromColor, "onupdatetarget", gameObject, "onupdate", "testOnUpdate", "time", time
        , "onComplete", "onFadeOutComplete"));
	}
	void onFadeOutComplete(){
        onCompleteTest();
        this.gameObject.SetActive (false);  
	}
	public void FadeIn(System.Action callback = null)
	{
        this.callback = callback;
        // The object is turned on before the tween starts, so a fade in still runs after a fade
        // out has turned it off.
        this.gameObject.SetActive (true);

        img = this.GetComponent<Image>();
		img.color = fromColor;
        iTween.ValueTo (gameObject, iTween.Hash ("name", "fadeIn", "from", fromColor, "to", toColor, "onupdatetarget", gameObject, "onupdate", "testOnUpdate", "time", time
            , "onComplete", "onCompleteTest"));
	}
	void onCompleteTest()
	{
         // Cleared before use so a callback fires once and a Fade call that it makes keeps its own.
         if (callback != null) {
			System.Action done = callback;
			callback=null;
			done ();
		}

	}



	void testOnUpdate(Color val)
	{
		img.color = val;

	}
}
