/*
 * Plays a sound and adds five points per collected pickup, updating the label. ResetAll
 * reactivates every listed pickup but leaves TotalPoints as it is.
 */
using System;
using UnityEngine;

[Serializable]
public class PointsManager : MonoBehaviour
{
	public GameObject[] posChilds;

	public UILabel PointsLabel;

	public int TotalPoints;

	public AudioClip PointsSound;

	public virtual void Start()
	{
	}

	public virtual void ResetAll()
	{
		for (int i = 0; i < posChilds.Length; i++)
		{
			posChilds[i].GetComponent<pointCollect>().ResetMe();
		}
	}

	public virtual void Collected()
	{
		audio.PlayOneShot(PointsSound);
		TotalPoints += 5;
		PointsLabel.text = TotalPoints.ToString();
	}

	public virtual void Main()
	{
	}
}
