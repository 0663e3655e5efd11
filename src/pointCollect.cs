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
			BoxCollider boxCollider = (BoxCollider) GetComponent("BoxCollider");
			boxCollider.enabled = false;
			pointsManager.Collected();
		}
	}

	/// <summary>
	/// PointsManager.ResetAll calls this when laps two and three begin.
	/// </summary>
	public virtual void ResetMe()
	{
		myEffect.SetActive(true);
		BoxCollider boxCollider = (BoxCollider) GetComponent("BoxCollider");
		boxCollider.enabled = true;
	}

	public virtual void Main()
	{
	}
}
