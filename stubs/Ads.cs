// Stand-in for the ad service, not rebuilt: it prints the banners and interstitials it would show and keeps their state.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour {
	private static AdsManager myInstance;
	public static AdsManager instance {
		get {
			if (myInstance == null) myInstance = FindObjectOfType(typeof(AdsManager)) as AdsManager;
			return myInstance;
		}
	}
	public Dictionary<int, bool> dicBanner = new Dictionary<int, bool>();
	public bool blHidden;
	public int intIntersCount;

	public void ctrlShowBanner(int no, bool show)
	{
		dicBanner[no] = show;
		Debug.Log("Ads: banner " + no + (show ? " on" : " off"));
	}
	public void ctrlShowInters(bool flg, float time)
	{
		intIntersCount++;
		Debug.Log("Ads: interstitial " + intIntersCount);
	}
}

public class AdsViewSeting : MonoBehaviour {
	private static AdsViewSeting myInstance;
	public static AdsViewSeting Instance {
		get {
			if (myInstance == null) myInstance = FindObjectOfType(typeof(AdsViewSeting)) as AdsViewSeting;
			return myInstance;
		}
	}
	public void adsDontView() { AdsManager.instance.blHidden = true; Debug.Log("Ads: all hidden"); }
	public void adsView() { AdsManager.instance.blHidden = false; Debug.Log("Ads: shown again"); }
}
