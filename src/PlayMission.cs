/*
 * Mission-select button. OnEnable shows it as Accept or Locked from the saved CurrentMission.
 * OnClick sets GameManager's mission state, the bonus and the car indices, then loads Track1
 * through the Loading scene.
 */
using UnityEngine;

[System.Serializable]
public class PlayMission : MonoBehaviour
{
	public int myMissionIndex;
	public int MissionReward;
	public int EnemyCarIndex;
	public string MissionName;
	public bool isAvailable;
	
	private int CurrentMission;
	
	public bool isTimeTrial;
	
	public UILabel ButtonText;
	
	public virtual void OnEnable ()
	{
		if (PlayerPrefs.HasKey(MissionName)) {
			if (PlayerPrefs.GetString(MissionName) == "Win") {
				isAvailable = true;
			}
		}
		
		if (PlayerPrefs.HasKey("CurrentMission")) {
			CurrentMission = PlayerPrefs.GetInt("CurrentMission");
		} else {
			// With no saved key, the default 0 is stored, so only missions with index 0 or lower
			// start unlocked.
			PlayerPrefs.SetInt("CurrentMission", CurrentMission);
		}
		
		// With CurrentMission at 2, missions with index 0 to 2 show Accept and index 3 shows
		// Locked.
		if (CurrentMission >= myMissionIndex) {
			GetComponent<UIButton>().isEnabled = true;
			ButtonText.text = "Accept";
		} else {
			GetComponent<UIButton>().isEnabled = false;
			ButtonText.text = "Locked";
		}
	}
	
	public virtual void  OnClick (){
		
		GameManager.GameType = "Mission";
		GameManager.MissionIndex = myMissionIndex;
		GameManager.MissionName = MissionName;

		
		PlayerPrefs.SetInt("Bonus",MissionReward);
		
		CarActivator.EnemyIndex = EnemyCarIndex;
		CarActivator.PlayerIndex = PlayerPrefs.GetInt("SelectedIndex");
		
		GetRandLoading.LevelName = "Track1";
		Application.LoadLevel("Loading");	
	}
	
	public virtual void Main ()
	{
	}
}
