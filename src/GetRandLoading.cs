/*
 * Drives the loading screen: it shows a random sprite on enable, then loads the scene in the
 * static LevelName after one second. LevelName must be set before this scene starts.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GetRandLoading : MonoBehaviour
{
	public UISprite mySprite;

	public string[] SpriteNames;

	[NonSerialized]
	public static string LevelName;

	public virtual void OnEnable()
	{
		// The integer upper bound is exclusive, so every index from 0 to Length-1 can be picked.
		mySprite.spriteName = SpriteNames[UnityEngine.Random.RandomRange(0, SpriteNames.Length)];
	}

	public virtual void Start()
	{
		StartCoroutine(LoadLevel());
	}

	public virtual IEnumerator LoadLevel()
	{
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(LevelName);
	}

	public virtual void Main()
	{
	}
}
