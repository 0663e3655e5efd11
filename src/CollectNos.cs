/*
 * A pickup that hides its effect, disables its trigger and notifies the NOS manager when something
 * tagged PlayerCar touches it. ResetMe restores it for the next lap.
 */
using System;
using UnityEngine;

[Serializable]
public class CollectNos : MonoBehaviour
{
	public GameObject myEffect;

	public NosManager nosManager;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.collider.tag == "PlayerCar")
		{
			myEffect.SetActive(false);
			// Disabling the collider blocks repeat collection until ResetMe runs.
			GetComponent<BoxCollider>().enabled = false;
			nosManager.Collected();
		}
	}

	public virtual void ResetMe()
	{
		myEffect.SetActive(true);
		GetComponent<BoxCollider>().enabled = true;
	}

	public virtual void Main()
	{
	}
}
