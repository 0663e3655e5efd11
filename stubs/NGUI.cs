// Stand-in for the NGUI widgets that the scripts use (UILabel, UISprite, UIToggle, UIButton,
// UIProgressBar): their state only, no drawing.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	private float fill = 1.0f;

	public string spriteName;

	/// <summary>Clamped to 0..1, as NGUI does.</summary>
	public float fillAmount
	{
		get => fill;
		set => fill = Math.Clamp(value, 0.0f, 1.0f);
	}
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	/// <summary>A click flips the toggle; added before the object's other scripts, it runs first.</summary>
	public virtual void OnClick() => value = !value;
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose change callback is running.</summary>
	public static UIProgressBar current;

	public float value;
}
