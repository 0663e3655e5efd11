/*
 * Finds the persistent MusicManager by name on Awake and forwards volume changes to its SetVol.
 */
using System;
using UnityEngine;

[Serializable]
public class FindAndSet : MonoBehaviour
{
	public MusicManager musicManager;

	public virtual void Awake() => musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();

	public virtual void ChangeVol() => musicManager.SetVol();

	public virtual void Main()
	{
	}
}
