// Stand-in for the ad service's full-screen ad, the object named "Interstitial Ad": it shows no
// ad, it only records that one was asked for.
using System;
using UnityEngine;

[Serializable]
public class InterstitialAd : MonoBehaviour
{
	public int bannersAsked;

	public virtual void ShowBanner() => bannersAsked++;
}
