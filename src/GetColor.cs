/*
 * Applies a car's saved body color from the Colors palette when enabled. ChangeColor saves new
 * choices under CarName plus "_Color".
 */
using System;
using UnityEngine;

[Serializable]
public class GetColor : MonoBehaviour
{
	public Material Body;

	public Color[] Colors;

	public int ColorIndex;

	public string CarName;

	public virtual void OnEnable()
	{
		if (PlayerPrefs.HasKey(CarName + "_Color"))
		{
			ColorIndex = PlayerPrefs.GetInt(CarName + "_Color");
			Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
		}
		else
		{
			// With no saved key, the first palette entry is applied and stored.
			ColorIndex = 0;
			Body.SetColor("_DiffuseColor", Colors[ColorIndex]);
			PlayerPrefs.SetInt(CarName + "_Color", ColorIndex);
		}
	}

	public virtual void ChangeColor(int myIndex)
	{
		// myIndex must lie within Colors or the array access throws.
		Body.SetColor("_DiffuseColor", Colors[myIndex]);
		PlayerPrefs.SetInt(CarName + "_Color", myIndex);
	}

	public virtual void Main()
	{
	}
}
