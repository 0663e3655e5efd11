/*
 * Shows the saved credit total in a label and refreshes the text every frame. UpdateCredits
 * rereads the saved value after it changes elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class CreditManager : MonoBehaviour
{
	public int TotalCredit;

	public UILabel MoneyLabel;

	public virtual void Start() => TotalCredit = PlayerPrefs.GetInt("Credits");

	public virtual void Update() => MoneyLabel.text = TotalCredit.ToString();

	public virtual void UpdateCredits()
	{
		TotalCredit = PlayerPrefs.GetInt("Credits");
		MoneyLabel.text = TotalCredit.ToString();
	}

	public virtual void Main()
	{
	}
}
