/*
 * Runs the results screen. Awake blocks input and starts a white or black fade whose end event is
 * ViewResult, which removes the effect and reopens input. Game_IStart fills in the result type,
 * percentages and character poses. Next and Back step MovePoint through the pages in
 * MoveObject_Parent. ScrollPlayAnimation then slides MoveObj one screen width per page, and
 * MoveObj_ViewSetting keeps page visibility, navigation buttons and ads in step. SS_Setting_Start
 * and SS_Setting_End switch a screenshot layout on and off.
 */
using UnityEngine;
using System;

public class GameResultManager : GameManager {
	
	
	private static GameResultManager myInstance;
	/// <summary>
	/// Found lazily with FindObjectOfType and cached; it is null when no instance exists in the
	/// scene.
	/// </summary>
	public static GameResultManager Instance
	{
		get  {
		if(myInstance==null){
			myInstance= FindObjectOfType(typeof(GameResultManager)) as GameResultManager;
		}
			return myInstance;
		}
	}
	
		

	public enum ScrollType
	{
		Horizontal =0,
		Vertical = 1
	}

	
	public GameObject[]	MoveObject_Parent;
	int	MoveObject_MAXCount;
	public GameObject	PointerSObj;
	public GameObject	PointerRedObj;
	
	
	[SerializeField]
	float[]			PoiniterPostionX;
	
	public GameObject	goButtonBack = null;
	public GameObject	goButtonNext = null;

	
	
	public GameObject MoveObj;
	
	ScrollType scrolltype = ScrollType.Horizontal;
	public enum ScrollDirection
	{
		Normal	=-1,
		Reverse	= 1
	}
	ScrollDirection	scrolldirectionPointer = ScrollDirection.Reverse;
	const float	WidthSize 	= 640.0f;
	const float	HeightSize	= 1136.0f;
	ScrollDirection scrolldirection = ScrollDirection.Normal;
	public float	AnimationTime = 0.5f;
	float	EffectWaitTime	= 0.8f;

	
	bool AdsViewFlg;
	int		MovePoint;
	int		ResultsNo;
	
	public UISlider	UISlider_Color;
	public UISprite	uisText_Type;
	public UILabel	uilText_Numeric; 
	public UILabel	uilText_Numeric2; 
	public UILabel	uilText_information;


	public UISprite	uisbg;
	
	GameObject goEffectObj = null;
	string stTypeMoji = string.Empty;
	bool	ScrollAmFlg = true;
	string	stAmOncomplete = "ScrollEndAnimation";
	
	[SerializeField]
	private	GameObject	goText_information=null;
	[SerializeField]
	private	GameObject	goText_Mozaic=null;
	
	/// <summary>
	/// SS_MODE登録
	/// </summary>
	bool SSMode = false;
	int	TempMovePos;


	public void Lock_AdsVideo()
	{
		// Passes ResultsNo minus one, so 3 becomes 2; a value of 0 or less is passed as 0.
		int tempResults = 0 < ResultsNo ? ResultsNo -1 : 0;
		GameDataManager.Instance._SAVEGameDate("ResultsInfo", tempResults, '1');
		goText_information.SetActive(true);
	}

	void Check_AdsVideo()
	{
	}
	
	void Awake()
	{
		TopSceneController.TopSceneFlg = false;
		GamePlayFlg = false;
		MoveObject_MAXCount = MoveObject_Parent.Length;
		MovePoint = 0;
		BtnActController.ButtonPushFlag(false);
		
		whiteOut();
		
	}
	

	protected override void Game_IStart()
	{
		GC.C_AudioManager._Play("BGM_Results");
		ResultChange();
	}
	void OnDestroy()
	{
		iTween.Stop();
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Runs only when an object tagged EffectPanel exists. _SceneMoveFlg picks the white or the
	/// black effect, which fades from alpha 1 to 0 over EffectWaitTime. Its EndAnimeTarget gets the
	/// event name ViewResult and blDestroyFlg false, and ViewResult is the method that destroys it.
	/// </summary>
	void whiteOut()
	{
		bool LeftFlg = GameDataManager.Instance._SceneMoveFlg;
		if(null != GameObject.FindGameObjectWithTag("EffectPanel"))
		{
			if(LeftFlg ==true){
				if(null == goEffectObj){
					goEffectObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_White",GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyLibrary.MyMethod._setTweenAlpha(ref goEffectObj, EffectWaitTime, 1.0f, 0.0f);
			}else{
				if(null == goEffectObj){
					goEffectObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",GameObject.FindGameObjectWithTag("EffectPanel").transform);
				}
				MyLibrary.MyMethod._setTweenAlpha(ref goEffectObj, EffectWaitTime, 1.0f, 0.0f);
			}
			goEffectObj.GetComponent<EndAnimeTarget>().stEndEvent       = "ViewResult";
			goEffectObj.GetComponent<EndAnimeTarget>().blDestroyFlg     = false;
		}
	}

	void ResultChange()
	{

		float tempPer;
		try
		{
			ResultsNo	= GameDataManager.Instance._ResultsNo;
			tempPer 	= GameDataManager.Instance._Percentage;

		}
		catch (NullReferenceException)
		{
			// Falls back to result type 1 at 60 percent when reading GameDataManager throws
			// NullReferenceException.
			ResultsNo	= 1;
			tempPer		= 60;
		}
		
		
		MoveObj_ViewSetting(MovePoint);
		
		// The slider and uilText_Numeric show the remainder. At 60 percent the slider is 0.4,
		// uilText_Numeric shows 40 and uilText_Numeric2 shows 60.
		UISlider_Color.value = ((100.0f - tempPer) / 100.0f);

		uilText_Numeric2.text	=	tempPer.ToString();
		uilText_Numeric.text	=	(100 - tempPer).ToString();
		
		GC.C_AudioManager._Play("BGM_Results");
		
		
		// Each of types 1 to 6 sets three things: its own sprite, the text from row ResultsNo-1,
		// column 1 of LoadResultsText passed through _TextReplacement with '@', and one pose for
		// both character slots 1 and 2. Any other value leaves all of these unchanged.
		switch(ResultsNo){
			case 1:
				uisText_Type.spriteName = "Result_TypeA";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[0,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_1, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_1, 2, 0);
				break;
			case 2:
				uisText_Type.spriteName = "Result_TypeB";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[1,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_2, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_2, 2, 0);
				break;
			case 3:
				uisText_Type.spriteName = "Result_TypeC";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[2,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_3, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_3, 2, 0);
				break;
			case 4:
				uisText_Type.spriteName = "Result_TypeD";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[3,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_4, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_4, 2, 0);
				break;
			case 5:
				uisText_Type.spriteName = "Result_TypeE";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[4,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_5, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_5, 2, 0);
				break;
			case 6:
				uisText_Type.spriteName = "Result_TypeF";
				uilText_information.text = MyLibrary.MyMethod._TextReplacement(LoadResultsText[5,1],'@');
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_6, 1, 0);
				Animation_Manager.Instance.ChangeCharaStand(EnumCharaType.Nolmal_6, 2, 0);
				break;
		}						
	}

	void ViewResult()
	{
		Destroy(goEffectObj);
		goEffectObj = null;
		BtnActController.ButtonPushFlag(true);
	}

	/// <summary>
	/// Does nothing unless SNS sharing is enabled. The current page is saved and page 0 is shown.
	/// ScrollAmFlg is cleared so ScrollPlayAnimation places everything at once instead of tweening.
	/// SSMode is set before that call so the navigation buttons and pointer strip are hidden before
	/// call_SNS_SS_Default runs.
	/// </summary>
	public void SS_Setting_Start()
	{
		if(SocialManager.Instance.SNSshareFlg == false)
		{
			return;
		}
		
		BtnActController.ButtonPushFlag(false);
		
		TempMovePos = MovePoint;
		MovePoint 	= 0;
		ScrollAmFlg = false;
		
		SSMode = true;
		AdsViewSeting.Instance.adsDontView();
		ScrollPlayAnimation();
		SocialManager.Instance.call_SNS_SS_Default();

	}

	/// <summary>
	/// SSMode is cleared before ScrollPlayAnimation so the buttons and pointer come back.
	/// ScrollAmFlg stays false until after that call, so the saved page is restored without a
	/// slide.
	/// </summary>
	public void SS_Setting_End()
	{
		MovePoint		= TempMovePos;
		
		SSMode  = false;
		
		ScrollPlayAnimation();
		ScrollAmFlg = true;
		AdsViewSeting.Instance.adsView();
		BtnActController.ButtonPushFlag(true);
	}


	void ScrollPlayAnimation()
	{
		// Normal direction is -1, so page 2 puts MoveObj at x = 640 * 2 * -1 = -1280.
		float MovePos 		= WidthSize 	* MovePoint * (int)scrolldirection;
		float vMovePos   	= HeightSize	* MovePoint * (int)scrolldirection;
		
		
		MoveObj_ViewSetting(MovePoint);
		
		// Animated path: the red pointer jumps at once (time 0) to the stored x for the page, and
		// MoveObj slides over AnimationTime. iTween then calls ScrollEndAnimation on this object.
		if(ScrollAmFlg){
			iTween.MoveTo(PointerRedObj	,iTween.Hash("x" ,PoiniterPostionX[MovePoint],"time",0,"islocal",true));
			switch(scrolltype)
			{
				case ScrollType.Horizontal:
				iTween.MoveTo(MoveObj	,iTween.Hash("x" ,MovePos,"time",AnimationTime,"islocal",true,"oncomplete",stAmOncomplete,"oncompletetarget", this.gameObject));
				break;
				case ScrollType.Vertical:
				iTween.MoveTo(MoveObj	,iTween.Hash("y" ,vMovePos,"time",AnimationTime,"islocal",true,"oncomplete",stAmOncomplete,"oncompletetarget", this.gameObject));
				break;
			}
			
			
			
			
		}else{
			// Outside screenshot mode the pointer strip is shown and the red pointer snaps to the
			// page's x; in screenshot mode the strip is hidden.
			if(!SSMode){
				PointerSObj.SetActive(true);
				PointerRedObj.transform.localPosition = new Vector3(PoiniterPostionX[MovePoint], PointerRedObj.transform.localPosition.y, PointerRedObj.transform.localPosition.z);
			}else{
				PointerSObj.SetActive(false);		
			}
				
			MoveObj.transform.localPosition = new Vector3(MovePos, MoveObj.transform.localPosition.y, MoveObj.transform.localPosition.z);



		}
	}
	/// <summary>
	/// Only the page at ViewNo stays active. Back hides on the first page, Next hides on the last,
	/// and both hide in SSMode. With four pages and ViewNo 3, Next hides because 3 + 1 equals the
	/// count.
	/// </summary>
	void MoveObj_ViewSetting(int ViewNo)
	{
		for(int i = 0; i < MoveObject_MAXCount; i ++){
			MoveObject_Parent[i].SetActive(ViewNo == i ? true : false);
		}
		goButtonBack.SetActive(((ViewNo != 0 && !SSMode) ? true : false));
		goButtonNext.SetActive((((ViewNo +1) != MoveObject_MAXCount && !SSMode) ? true : false));
		// The sound flag is true only on page 0, and ctrlShowBanner gets true only on page index
		// 2. A NullReferenceException from AdsManager is only logged.
		Animation_Manager.Instance.PlaySE_Flg	= ((ViewNo == 0) ? true : false);
		
		try
		{
			AdsManager.instance.ctrlShowBanner(3, ((ViewNo == 2) ? true : false));

		}
		catch (NullReferenceException e)
		{
			Debug.Log("ERROR NullReferenceException >> " + e);
		}
		
		
		// The interstitial is requested the first time page index 3 is reached; AdsViewFlg limits
		// it to once per instance.
		if(false == AdsViewFlg &&( ViewNo +1 ) == 4){
			AdsViewFlg = true;
			try
			{
				AdsManager.instance.ctrlShowInters(false,9999f);

			}
			catch (NullReferenceException e)
			{
				Debug.Log("ERROR NullReferenceException >> " + e);
			}
		}
			
	}

	/// <summary>
	/// Stops all running iTweens and reopens input, which Next and Back closed before scrolling.
	/// </summary>
	void ScrollEndAnimation()
	{
		iTween.Stop();
		BtnActController.ButtonPushFlag(true);
	}
	
	public void NextButtonPUSH()
	{
		if(MovePoint < (MoveObject_MAXCount-1))
		{
			
			MovePoint ++;
			BtnActController.ButtonPushFlag(false);
			ScrollPlayAnimation();
			GC.C_AudioManager._Play("SE_Button");
		}
	}
	public void BackButtonPUSH()
	{
		if(MovePoint > 0)
		{
			
			MovePoint --;
			BtnActController.ButtonPushFlag(false);
			ScrollPlayAnimation();
			GC.C_AudioManager._Play("SE_Button");
		}
	}
	
	public void Result_SNSButton()
	{
		BtnActController.ButtonPushFlag(true);
		SocialManager.Instance.call_SNS(ResultsNo,string.Empty);	
	}
	
}
