/*
 * Tracks NOS pickups. Collected plays a sound and adds a quarter to the fill bar, and ResetAll
 * re-enables every pickup in nosChilds.
 */
using System;
using UnityEngine;

[Serializable]
public class NosManager : MonoBehaviour
{
	public GameObject[] nosChilds;

	public UISprite NosBar;

	public float NosValue;

	public AudioClip NosSound;

	public virtual void Start()
	{
	}

	public virtual void ResetAll()
	{
		for (int i = 0; i < nosChilds.Length; i++)
		{
			nosChilds[i].GetComponent<CollectNos>().ResetMe();
		}
	}

	public virtual void Collected()
	{
		audio.PlayOneShot(NosSound);
		NosValue = NosBar.fillAmount;
		// This condition is true for every number, so each pickup adds 0.25; from empty, four
		// pickups reach 1.
		if ((NosValue >= 0) || !(NosValue >= 1))
		{
			NosValue += 0.25f;
			NosBar.fillAmount = NosValue;
		}
		if (NosValue == 1)
		{
			NosValue = 1;
			NosBar.fillAmount = NosValue;
		}
	}

	public virtual void Main()
	{
	}
}
