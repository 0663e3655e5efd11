using System;
using UnityEngine;

[Serializable]
public class ContentAnim : MonoBehaviour
{
	public string Anim = string.Empty;

	public float Speed;

	/// <summary>
	/// FinishGame sends this to each race HUD item at the finish: the item's animation plays from
	/// its end back to its start.
	/// </summary>
	public virtual void ReverseAnim()
	{
		animation[Anim].speed = -Speed;
		animation[Anim].time = animation[Anim].length;
		animation.Play(Anim);
	}

	public virtual void Main()
	{
	}
}
