/*
 * Checks the lap label every frame, and the first time it reads "Finished", starts FinishGame's
 * FinishIt coroutine on the follow camera.
 */
using System;
using UnityEngine;

[Serializable]
public class LapFinished : MonoBehaviour
{
	public GameObject FollowCam;

	public UILabel myLabel;

	public bool Finished;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (myLabel.text == "Finished")
		{
			if (!Finished)
			{
				StartCoroutine(FollowCam.GetComponent<FinishGame>().FinishIt());
				// The flag stops the coroutine restarting on later frames.
				Finished = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
