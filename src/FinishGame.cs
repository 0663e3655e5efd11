/*
 * Ends a race. FinishIt, run as a coroutine, stops the timer, saves the collected points and, in
 * Mission mode, records a win or a failure from the position label. After a short delay it shows
 * the finish menu, adds the points and the bonus to Credits, and starts StopTime, which disables
 * car controls and then freezes time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FinishGame : MonoBehaviour
{
	private string TotalTime = string.Empty;
	public UILabel TimerUI;
	public PointsManager pointManager;
	public int TotalPoints;
	public UILabel PointsLabel;
	public GameObject FinishMenu;
	public RaceTimer TimerObj;
	public GameObject fullScreenAd;
	
	public GameObject PlayerCar;
	public GameObject EnemyCar;
	public UILabel PositionLabel;
	
	public bool Win;
	public bool lose;
	public GameObject[] Contents;
	public UILabel FinishTimer;
	public UILabel BonusLabel;
	
	private int myBonus;
	
	public virtual void Start ()
	{
		PlayerCar = GameObject.FindWithTag("Player");
		EnemyCar = GameObject.FindWithTag("Enemy");
		fullScreenAd = GameObject.Find("Interstitial Ad");
	}
	
	public virtual System.Collections.IEnumerator  FinishIt (){
		TotalTime = TimerUI.text;
		TimerObj.StopTimer();
	
		TotalPoints = pointManager.TotalPoints;
		PlayerPrefs.SetInt("CollectedPoints",TotalPoints);
		PointsLabel.text = TotalPoints.ToString();
		
		if(GameManager.GameType == "Mission"){
			myBonus = PlayerPrefs.GetInt("Bonus");
			// Only first place counts as a win; any other label text is a failure.
			if(PositionLabel.text == "1"){
				Win = true;
				PlayerPrefs.SetString("WinStatus","Win");
				// A win is kept under the mission's name and unlocks the next mission.
				PlayerPrefs.SetString(GameManager.MissionName,"Win");
				// The unlocked mission is only raised, never lowered, so replaying an earlier
				// mission keeps later ones open; winning index 2 stores 3 if the saved value was
				// lower.
				if(PlayerPrefs.GetInt("CurrentMission") < GameManager.MissionIndex + 1)
					PlayerPrefs.SetInt("CurrentMission",GameManager.MissionIndex + 1);
				}else{
					PlayerPrefs.SetString("WinStatus","Failed");
					lose = true;
				}
		}
		
		fullScreenAd.SendMessage("ShowBanner");
		yield return new WaitForSeconds(1.2f);
		for (int i = 0; i < Contents.Length; i++)
			Contents[i].SendMessage("ReverseAnim");
		FinishMenu.SetActive(true);
		SaveScore();
		FinishTimer.text = TotalTime;
		// Outside Mission mode myBonus is not read, so it keeps its earlier value, zero on a fresh
		// instance.
		BonusLabel.text = myBonus.ToString();
		// The points and bonus shown on the finish menu are earned as credits.
		PlayerPrefs.SetInt("Credits",PlayerPrefs.GetInt("Credits") + TotalPoints + myBonus);
		StartCoroutine(StopTime());
	}
	
	public virtual System.Collections.IEnumerator  StopTime (){
		yield return new WaitForSeconds(1.2f);
		Debug.Log("Time 0 ho gya jay");
		PlayerCar.SendMessage("DisableControls");
		if(GameManager.GameType == "Mission")
		EnemyCar.SendMessage("DisableControls");
		// This is set last, after its own wait, because WaitForSeconds counts scaled time and
		// would not finish once time is stopped.
		Time.timeScale = 0;
	}
	

	
	public virtual void SaveScore (){
		PlayerPrefs.SetString("CurrentTime", TotalTime);
	}
	
	public virtual void Main ()
	{
	}
}
