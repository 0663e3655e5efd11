/*
 * A point pickup: when a collider tagged PlayerCar enters, it hides its effect, disables its own
 * BoxCollider and reports to PointsManager. ResetMe restores the first two.
 */
using System;
using UnityEngine;

[Serializable]
public class pointCollect : MonoBehaviour
{
	public GameObject myEffect;

	public PointsManager pointsManager;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "PlayerCar")
		{
			myEffect.SetActive(false);
			GetComponent<BoxCollider>().enabled = false;
			pointsManager.Collected();
		}
	}

	/// <summary>
	/// PointsManager.ResetAll calls this when laps two and three begin.
	/// </summary>
	public virtual void ResetMe()
	{
		myEffect.SetActive(true);
		GetComponent<BoxCollider>().enabled = true;
	}

	public virtual void Main()
	{
	}
}
