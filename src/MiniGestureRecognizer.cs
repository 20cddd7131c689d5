/*
 * Turns a horizontal touch swipe into a single call of onLeft or onRight. On the first frame the
 * first touch moves, its position is kept; on the next moving frame the offset from it decides the
 * direction. No further call is made until a frame with no movement resets both flags.
 */
using UnityEngine;
using System;

public class MiniGestureRecognizer : MonoBehaviour {
	
	public enum SwipeDirection
	{
		Up,
		Down,
		Right,
		Left
	}

	
	
	private Vector2 lastPosition; // last touch position
	
	// for detecting input state
	private bool swiping = false;
	private bool eventSent = false; // SWIPE EVENT

    public Action onLeft;       // move tile to the left
    public Action onRight;      // move tile to the right

	
	void Update()
	{
        if (onLeft == null) return;
        if (onRight == null) return;


        if (Input.touchCount == 0) return;

        if (Input.GetTouch(0).deltaPosition.sqrMagnitude != 0)
        {
            if (!swiping)
            {
                swiping = true;

                lastPosition = Input.GetTouch(0).position;
            }
            else if (!eventSent)
            {
                Vector2 moveVectorSum = Input.GetTouch(0).position - lastPosition;

                // Mostly vertical moves, such as an offset of (10, 40), call nothing but still
                // count as sent.
                if (Mathf.Abs(moveVectorSum.x) > Mathf.Abs(moveVectorSum.y))
                {
                    if (moveVectorSum.x > 0)
                    {
                        onRight();
                    }
                    else
                    {
                        onLeft();
                    }
                }

                eventSent = true;
            }
        }
        else
        {
            swiping = false;
            eventSent = false;
        }
		
		
	}
}
