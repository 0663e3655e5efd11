/*
 * Each time the object is enabled, plays the named animation at Speed and deactivates the object
 * after myDelay seconds. This lets it be re-enabled and replayed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LapAnim : MonoBehaviour
{
	public string Anim = string.Empty;

	public float Speed;

	public float myDelay;

	public virtual IEnumerator AnimateNow()
	{
		animation[Anim].speed = Speed;
		animation.Play(Anim);
		yield return new WaitForSeconds(myDelay);
		gameObject.SetActive(false);
	}

	public virtual void OnEnable() => StartCoroutine(AnimateNow());

	public virtual void Main()
	{
	}
}
