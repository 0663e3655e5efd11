/*
 * One button script whose flags choose its role. Pause hides the listed contents, freezes time and
 * audio and shows the pause menu, and resume undoes this. Restart reloads the current scene, and
 * menu loads "Garage". Time scale and audio pause are reset before any scene load so the next
 * scene runs normally.
 */
using System;
using UnityEngine;

[Serializable]
public class PauseButton : MonoBehaviour
{
	public bool isPause;

	public bool isResume;

	public bool isRestart;

	public bool isMenu;

	public GameObject[] myContents;

	public GameObject PauseMenu;

	public GameObject fullScreenAd;

	/// <summary>
	/// Found by name; the pause and menu roles send it ShowBanner.
	/// </summary>
	public virtual void Start() => fullScreenAd = GameObject.Find("Interstitial Ad");

	public virtual void OnClick()
	{
		if (isPause)
		{
			fullScreenAd.SendMessage("ShowBanner");
			for (int i = 0; i < myContents.Length; i++)
			{
				myContents[i].SetActive(false);
				Time.timeScale = 0.0f;
				AudioListener.pause = true;
			}
			PauseMenu.SetActive(true);
		}
		if (isResume)
		{
			for (int j = 0; j < myContents.Length; j++)
			{
				myContents[j].SetActive(true);
				Time.timeScale = 1.0f;
				AudioListener.pause = false;
			}
			PauseMenu.SetActive(false);
		}
		if (isRestart)
		{
			Time.timeScale = 1.0f;
			AudioListener.pause = false;
			Application.LoadLevel(Application.loadedLevel);
		}
		if (isMenu)
		{
			fullScreenAd.SendMessage("ShowBanner");
			Time.timeScale = 1.0f;
			AudioListener.pause = false;
			Application.LoadLevel("Garage");
		}
	}

	/// <summary>
	/// When the application is paused by the system, the pause menu also opens, but only for the
	/// button set to pause.
	/// </summary>
	public virtual void OnApplicationPause()
	{
		if (isPause)
		{
			for (int i = 0; i < myContents.Length; i++)
			{
				myContents[i].SetActive(false);
				Time.timeScale = 0.0f;
				AudioListener.pause = true;
			}
			PauseMenu.SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
