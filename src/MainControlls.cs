/*
 * Slides a set of button objects between their placed height and a lower start height. Start
 * records that height, drops each button by a fifth of the camera's pixel height and then calls
 * goUp. goUp and goDown tween every button to newY or startY over one second.
 */
using UnityEngine;

public class MainControlls : MonoBehaviour {
    public float startY;
    public float newY;
    public GameObject[] buttons = new GameObject[2];
  
	// Use this for initialization
	void Start () {
        
        foreach (GameObject item in buttons)
        {
            Vector3 pos = item.transform.position;
            // Each pass overwrites newY and startY, so the values that stay come from the last
            // button. For example, y 300 with a 1000-pixel camera gives startY 100.
            newY = pos.y;
            startY = pos.y - (Camera.main.pixelHeight * 0.2f);
            Vector3 newPos = new Vector3(pos.x , startY , pos.z);
            item.transform.position = newPos;
        }

        goUp();
	}

    public void goUp()
    {
        // Only the first button is checked, and no tween starts when it already sits at the target
        // height.
        if (buttons[0].transform.position.y == newY) return;
        foreach (GameObject item in buttons)
        {
            Vector3 pos = item.transform.position;
            Vector3 newPos = new Vector3(pos.x , newY, pos.z);
            iTween.MoveTo(item,  newPos , 1);            
        }
        
    }
    public void goDown()
    {
        if (buttons[0].transform.position.y == startY) return;
        foreach (GameObject item in buttons)
        {
            Vector3 pos = item.transform.position;
            Vector3 newPos = new Vector3(pos.x, startY, pos.z);
            iTween.MoveTo(item, newPos, 1);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
