/*
 * Holds race settings in static fields, so every scene and instance shares them. GameType starts
 * as "Mission", which RaceTimer checks when saving times.
 */
using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	[NonSerialized]
	public static string GameType = "Mission";

	[NonSerialized]
	public static bool isTimeTrial;

	[NonSerialized]
	public static int myBonus;

	[NonSerialized]
	public static string MissionName;

	[NonSerialized]
	public static int MissionIndex;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
