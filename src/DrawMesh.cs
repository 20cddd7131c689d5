using UnityEngine;


public class DrawMesh : Triangle
{
	public bool isUp;

	// Use this for initialization
	void Start () {
        init();
        // isUp draws the lower-left half of the unit cell, otherwise the upper-right half, so a
        // pair covers one square.
        if (isUp == true)
        {
            drawTriangle(new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1));
        }
        else
        {
            drawTriangle(new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1));
        }
        
	
	}

	// Update is called once per frame
	void Update () {
	
	}


}
