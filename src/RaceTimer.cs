/*
 * Race stopwatch started by StartNow and stopped by StopTimer, which saves the elapsed
 * milliseconds. Missions save only a new best, and other modes always overwrite the trial time.
 */
using System;
using UnityEngine;

[Serializable]
public class RaceTimer : MonoBehaviour
{
	public float timecount;

	private float starttime;

	private string timeCounter;

	public bool start;

	public int TimeMiliSec;

	public UILabel myTimerLabel;

	public virtual void Start()
	{
	}

	public virtual void StartNow()
	{
		start = true;
		starttime = Time.time;
	}

	public virtual void Update()
	{
		if (start)
		{
			timecount = Time.time - starttime;
			// For 75.37 seconds elapsed, this gives minutes 1, seconds 15 and tenths 3, shown as
			// "01:15:03".
			int minutes = (int) Mathf.Floor(timecount / 60.0f);
			int seconds = (int) (timecount % 60.0f);
			int tenths = (int) ((timecount * 10) % 10);
			// 75.37 seconds gives 75370 milliseconds, the value StopTimer saves.
			TimeMiliSec = (int) (timecount * 1000.0f);
			timeCounter = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, tenths);
			myTimerLabel.text = timeCounter;
		}
	}

	public virtual void StopTimer()
	{
		start = false;
		if (GameManager.GameType == "Mission")
		{
			if (PlayerPrefs.HasKey("MissionTime"))
			{
				int bestTime = PlayerPrefs.GetInt("MissionTime");
				// Lower is better; a tie keeps the stored time.
				if (TimeMiliSec < bestTime)
				{
					PlayerPrefs.SetInt("MissionTime", TimeMiliSec);
				}
			}
			else
			{
				PlayerPrefs.SetInt("MissionTime", TimeMiliSec);
			}
		}
		else
		{
			PlayerPrefs.SetInt("TrialTime", TimeMiliSec);
		}
	}

	public virtual void Main()
	{
	}
}
