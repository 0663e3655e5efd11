/*
 * Buys one tier of a three-tier upgrade for the car whose index is saved as SelectedIndex, and
 * keeps the bought tier name in PlayerPrefs under that index followed by "Upgrade". Awake reads
 * that key to show which tiers are already owned. OnClick charges the saved credits, records the
 * tier and sends UpgradeMe to the lower-tier buttons so they show as owned as well. It then asks
 * the CreditManager object to refresh.
 */
using UnityEngine;

[System.Serializable]
public class CarUpgrade : MonoBehaviour
{
	public long TotalCredits;
	public GameObject creditManager;
	
	public int UpgradePrice;
	public bool isSuper;
	public bool isMega;
	public bool isUltra;
	
	public int SelectedIndex;
	public UIToggle myToggle;
	public GameObject Super;
	public GameObject Mega;
	
	public AudioClip UpgradeSound;
	public AudioClip PromptSound;
	
	public virtual void Awake ()
	{
		creditManager = GameObject.Find("CreditManager");
		TotalCredits = PlayerPrefs.GetInt("Credits");
		SelectedIndex = PlayerPrefs.GetInt("SelectedIndex");
		// A stored tier covers every lower one: "Super" checks only the Super button, "Mega"
		// checks Super and Mega, and "Ultra" checks all three; a checked button is disabled so
		// that tier cannot be bought again.
		if(PlayerPrefs.GetString(SelectedIndex+"Upgrade") == "Super" && isSuper == true){
			myToggle.value = true;
			GetComponent<UIButton>().isEnabled = false;
		}
		if(PlayerPrefs.GetString(SelectedIndex+"Upgrade") == "Mega"){
			if(isMega == true){
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				}
			if(isSuper == true){
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				}
			}
		
		if(PlayerPrefs.GetString(SelectedIndex+"Upgrade") == "Ultra"){
			if(isMega == true){
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				}
			if(isSuper == true){
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				}
			if(isUltra == true){
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				}
			}
	}
	
	/// <summary>
	/// Credits are re-read from PlayerPrefs at the click, so a purchase on another button in the
	/// same scene is paid from what it left.
	/// </summary>
	public virtual void  OnClick (){
		TotalCredits = PlayerPrefs.GetInt("Credits");
		// With 5000 credits and a price of 3000 the purchase goes ahead and 2000 is saved; with
		// 2000 credits only the prompt sound plays and nothing is stored.
		if(TotalCredits >= UpgradePrice){
		
			if(isSuper == true){	
				PlayerPrefs.SetString(SelectedIndex+"Upgrade","Super");
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				// The price check above keeps this from going below zero, and the long is cast
				// back to int because PlayerPrefs stores int values.
				int TotalCash = (int)(TotalCredits - UpgradePrice);
				PlayerPrefs.SetInt("Credits",TotalCash);
				// The credit display is refreshed only after the reduced total has been written.
				creditManager.GetComponent<CreditManager>().UpdateCredits();
				audio.PlayOneShot(UpgradeSound);
			}
			if(isMega == true){
				PlayerPrefs.SetString(SelectedIndex+"Upgrade","Mega");
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				// Buying Mega also marks the Super button as owned, without charging for it.
				Super.SendMessage("UpgradeMe");
				int TotalCash = (int)(TotalCredits - UpgradePrice);
				PlayerPrefs.SetInt("Credits",TotalCash);
				creditManager.GetComponent<CreditManager>().UpdateCredits();
				audio.PlayOneShot(UpgradeSound);
			}
			
			if(isUltra == true){
				PlayerPrefs.SetString(SelectedIndex+"Upgrade","Ultra");
				myToggle.value = true;
				GetComponent<UIButton>().isEnabled = false;
				Super.SendMessage("UpgradeMe");
				Mega.SendMessage("UpgradeMe");
				int TotalCash = (int)(TotalCredits - UpgradePrice);
				PlayerPrefs.SetInt("Credits",TotalCash);
				creditManager.GetComponent<CreditManager>().UpdateCredits();
				audio.PlayOneShot(UpgradeSound);
			}
		}else{
			audio.PlayOneShot(PromptSound);
		}

			
	}
	
	/// <summary>
	/// Marks this tier as owned without a purchase; a higher tier's OnClick reaches it by message.
	/// </summary>
	public virtual void  UpgradeMe (){
		myToggle.value = true;
		GetComponent<UIButton>().isEnabled = false;
	}
	
	public virtual void Main (){
	}
}
