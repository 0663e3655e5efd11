/*
 * Quits the application when its button is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class OnClickExit : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void OnClick() => Application.Quit();

	public virtual void Main()
	{
	}
}
