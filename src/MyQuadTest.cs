using UnityEngine;

public class MyQuadTest : iQuad
{
	
		// Use this for initialization
		void Start()
		{
				// init is called before drawQuad, and both run once in Start, so Update adds
				// nothing per frame.
				init();

				drawQuad(new Vector2 (0, 0),50);

		}
	
		// Update is called once per frame
		void Update()
		{
	
		}
}
