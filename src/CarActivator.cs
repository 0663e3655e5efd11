using System;
using UnityEngine;

[Serializable]
public class CarActivator : MonoBehaviour
{
	/// <summary>
	/// Static, so PlayMission and PlayTimeTrial set them in the garage before the race scene loads.
	/// </summary>
	[NonSerialized]
	public static int PlayerIndex;

	[NonSerialized]
	public static int EnemyIndex;

	public GameObject[] PlayerCars;

	public GameObject[] EnemyCars;

	public virtual void Awake()
	{
		PlayerCars[PlayerIndex].SetActive(true);
		// Only a mission races against an enemy car.
		if (GameManager.GameType == "Mission")
		{
			EnemyCars[EnemyIndex].SetActive(true);
		}
	}

	public virtual void Main()
	{
	}
}
