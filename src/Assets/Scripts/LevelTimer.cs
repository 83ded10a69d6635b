/*
 * Counts down a level time limit shown as mm:ss in the first child's Text, but only on levels 4, 7
 * and 9; elsewhere the timer stays hidden and idle. Start seeds the total and schedules Timer once
 * per second, Timer skips ticks while gameplay is paused, and reaching zero plays the fail popup
 * animation and then freezes game time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security.Cryptography;

public class LevelTimer : MonoBehaviour
{
		double TotalTimeInSeconds;
		public GameObject TransBG;
		public GameObject LevelFail;
		public GameObject saveMePopup;
		int sec;
		int min;

		void Start ()
		{
				if (StaticVariables.CurrentLevel == 4 || StaticVariables.CurrentLevel == 7 || StaticVariables.CurrentLevel == 9) {
						gameObject.GetComponent<Image> ().enabled = true;
						gameObject.transform.GetChild (0).GetComponent<Text> ().enabled = true;
		// Arrays are indexed CurrentLevel-1 because levels count from 1; e.g. 5 customers at 30 s
		// each gives 150 s, shown as 02:30.
		TotalTimeInSeconds = StaticVariables.TotalCustomersInLevel[StaticVariables.CurrentLevel-1] * StaticVariables.timeArray[StaticVariables.CurrentLevel-1];
		sec = (int)TotalTimeInSeconds % 60;
		min = (int)TotalTimeInSeconds/60;
		string timer = string.Format ("{0:00}:{1:00}", min, sec);
		gameObject.transform.GetChild(0).GetComponent<Text> ().text = timer;
				InvokeRepeating ("Timer", 1f, 1f);
				}
		}

		void Update ()
		{

		}

		void Timer ()
    {
        if (!StaticVariables.PauseGamePlay)
        {
            // Ticks while paused are skipped entirely, so pausing really stops the countdown.
            TotalTimeInSeconds = TotalTimeInSeconds - 1;
            sec = (int)TotalTimeInSeconds % 60;
            min = (int)TotalTimeInSeconds / 60;
            string timer = string.Format("{0:00}:{1:00}", min, sec);
            gameObject.transform.GetChild(0).GetComponent<Text>().text = timer;
            if (TotalTimeInSeconds <= 0)
            {
                // Cancelling here keeps later ticks from starting the fail animation a second
                // time.
                CancelInvoke("Timer");
                StartCoroutine("FailPopupAnimation", LevelFail);
            }
        }
	}

	IEnumerator FailPopupAnimation(GameObject image)
	{
				yield return new WaitForSeconds (0.4F);
				TransBG.SetActive (true);
				// Two tweens run in turn: up to y 20 over 0.3 s, then down to 0 over 0.1 s. Each
				// is destroyed before the next is added, so GetComponent finds the new one.
				image.AddComponent<TweenPosition> ();
				image.GetComponent<TweenPosition>().from = image.transform.localPosition;
				image.GetComponent<TweenPosition>().to = new Vector3(0,20,0);
				image.GetComponent<TweenPosition>().duration = 0.3f;
				image.GetComponent<TweenPosition>().enabled = true;
				yield return new WaitForSeconds (0.3f);
				Destroy(image.GetComponent<TweenPosition>());
				yield return new WaitForSeconds (0.02F);		
				image.AddComponent<TweenPosition> ();
				image.GetComponent<TweenPosition>().from = image.transform.localPosition;
				image.GetComponent<TweenPosition>().to = new Vector3(0,0,0);
				image.GetComponent<TweenPosition>().duration = 0.1f;
				image.GetComponent<TweenPosition>().enabled = true;	
				yield return new WaitForSeconds (0.1f);
				Destroy(image.GetComponent<TweenPosition>());		
				// Time is frozen only after the last wait, because WaitForSeconds runs on scaled
				// time and would never finish at timeScale 0.
				Time.timeScale = 0f;
	}
}
