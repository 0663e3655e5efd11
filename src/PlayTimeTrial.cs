/*
 * Starts a time-trial race: it sets GameManager to time-trial mode, saves the reward as Bonus and
 * loads Track1 through Loading.
 */
using UnityEngine;

[System.Serializable]
public class PlayTimeTrial : MonoBehaviour
{
	public int MissionReward;
	
	public virtual void OnClick ()
	{
		GameManager.GameType = "TimeTrial";
		GameManager.isTimeTrial = true;
		
		PlayerPrefs.SetInt("Bonus",MissionReward);
		
		CarActivator.PlayerIndex = PlayerPrefs.GetInt("SelectedIndex");
		
		GetRandLoading.LevelName = "Track1";
		Application.LoadLevel("Loading");	
	}
	
	public virtual void Main ()
	{
	}
}
