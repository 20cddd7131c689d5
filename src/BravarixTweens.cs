using UnityEngine;
public class BravarixTweens : MonoBehaviour {
    public Vector3 startPos;
    public Vector3 finishPos;
    // Use this for initialization
    void Start () {
        moveLeft();
	}
	
	// Update is called once per frame
	void Update () {
	}
    /// <summary>
    /// moveLeft and moveRight start each other on completion, so the object travels back and forth
    /// endlessly, 2 seconds per leg.
    /// </summary>
    void moveLeft()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", finishPos, "time", 2f,"oncomplete", "moveRight"));
    }

    void moveRight()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", startPos, "time", 2f , "oncomplete", "moveLeft"));
    }
}
