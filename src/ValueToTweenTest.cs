/*
 * Tints this object's material on click. It tweens from fromColor to toColor over five seconds,
 * then the stored callback tweens back. Each tween step hands its color to onUpdateTest, and
 * onComplete runs whatever callback is held when the tween ends.
 */
using UnityEngine;
using System;
public class ValueToTweenTest : MonoBehaviour {
    public Color fromColor;
    public Color toColor;
    Material mat;
    Action callback;
    // Use this for initialization
    void Start () {
        mat = this.GetComponent<MeshRenderer>().material;
    }

    void OnMouseDown()
    {
        mat.color = fromColor;
        // The lambda becomes the first tween's callback. toColor1 is called without one, so the
        // return tween ends the chain.
        toColor2(() => toColor1());
    }
    // Update is called once per frame
    void Update () {
	}
    void toColor2(Action callback = null)
    {
        this.callback = callback;
        iTween.ValueTo(gameObject, iTween.Hash("from", fromColor, "to", toColor, "time", 5f, "onupdate", "onUpdateTest", "onComplete", "onComplete"));
    }

    void toColor1(Action callback = null)
    {
        this.callback = callback;
        iTween.ValueTo(gameObject, iTween.Hash("from", toColor, "to", fromColor, "time", 5f, "onupdate", "onUpdateTest", "onComplete", "onComplete"));
    }
    void onComplete()
    {
        if (callback != null)
        {
            callback();
            callback = null;
        }
    }
    void onUpdateTest(Color val)
    {
        mat.color = val;
    }
}
