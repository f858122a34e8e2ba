/*
 * Starts the title scene. Awake marks it as the top scene, clears GamePlayFlg and calls Brack_IN.
 * Game_IStart sets both character poses, plays the title music and enables buttons.
 */
using UnityEngine;
using System;

public class TopSceneController : GameManager {
	
	public static	bool	TopAwakeFlg;
	
	public static bool TopSceneFlg= false;
	
	void Awake()
	{
		TopSceneFlg = true;
		GamePlayFlg	= false;
		Brack_IN();
	}
	protected override void Game_IStart()
	{
		Debug.Log("TopSceneController_Start");
		Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_3, 1, 0);
		Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_4, 2, 0);
		GC.C_AudioManager._Play("BGM_Top");
		BtnActController.ButtonPushFlag(true);
		
		// TopAwakeFlg is static, so the interstitial is skipped on the first start in a run and
		// requested on each later one.
		if(TopAwakeFlg){
			AdsManager.instance.ctrlShowInters(false,9999f);
		}else{
			TopAwakeFlg = true;
		}
	}

	void OnDestroy()
	{
		iTween.Stop();
		Resources.UnloadUnusedAssets();
	}
}
