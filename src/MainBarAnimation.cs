/*
 * Shrinks the target's x scale linearly from 1 toward 0 over a ten-second period that begins when
 * startTimer records the time. Start caches the initial scale, so y and z stay unchanged.
 */
using UnityEngine;

public class MainBarAnimation : MonoBehaviour
{

		public GameObject targetObject;
		public bool isStart;

		float timePeriod = 10;
		float startTime;

		Vector3 tScale;

		public MainBarAnimation ()
		{
		}

		void Start ()
		{
				tScale = targetObject.transform.localScale;

		}

		public void startTimer ()
		{
				isStart = true;
				startTime = Time.time;
		}

		// Update is called once per frame
		void Update ()
		{
	
				if (!isStart) {
						return;
				}

				float diff = Time.time - startTime;
				if (diff < timePeriod) {
			
						// At diff = 2.5, x = 1 - 2.5/10 = 0.75. From diff = 10 on, no value is
						// assigned, so the last scale stays.
						tScale.x = 1 - diff / timePeriod;
						targetObject.transform.localScale = tScale;
				}


		}
}
