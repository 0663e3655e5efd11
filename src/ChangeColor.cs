/*
 * Recolors the selected car when clicked, sending this button's color index to the car whose index
 * is stored under "SelectedIndex".
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeColor : MonoBehaviour
{
	public GameObject[] Cars;

	public int SelectedIndex;

	public int myColorIndex;

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		SelectedIndex = PlayerPrefs.GetInt("SelectedIndex");
		Cars[SelectedIndex].SendMessage("ChangeColor", myColorIndex);
	}

	public virtual void Main()
	{
	}
}
