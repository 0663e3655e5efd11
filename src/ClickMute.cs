using UnityEngine;

[System.Serializable]
public class ClickMute : MonoBehaviour
{
	public UIToggle toggle;
	public MusicManager musicManager;
	
	public virtual void Awake ()
	{
		musicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
	}
	
	/// <summary>
	/// The toggle is checked when the music is muted, as OnClick reads it, so it shows isMute.
	/// </summary>
	public virtual void OnEnable ()
	{
		if(MusicManager.isMute == true)
			toggle.value = true;
		else
			toggle.value = false;
	}
	
	/// <summary>
	/// NGUI has already flipped the toggle by the time OnClick runs, so the new value decides the
	/// mute state.
	/// </summary>
	public virtual void OnClick ()
	{
		if (toggle.value){
			Debug.Log("Checked");
			MusicManager.isMute = true;
		}
		else
			MusicManager.isMute = false;
	}
	
	public virtual void Main ()
	{
	}
}
