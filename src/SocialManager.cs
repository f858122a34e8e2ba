/*
 * Shares the result's type line through the share sheet, with an image when a path is given. A
 * screenshot share starts with a capture and finishes in the next Update.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {

	private static SocialManager myInstance;
	public static SocialManager Instance
	{
		get  {
			if(myInstance==null){
				myInstance= FindObjectOfType(typeof(SocialManager)) as SocialManager;
			}
			return myInstance;
		}
	}

	public bool SNSshareFlg = true;
	const string stScreenShotPath = "ScreenShot.png";
	bool blCaptureFlg = false;

	public void call_SNS(int ResultsNo, string ImagePath)
	{
		// ResultsNo counts from 1 and needs the ResultsText table loaded by GameManager; cell 0 of
		// that row is the type.
		string stText = "My type is " + GameManager.LoadResultsText[ResultsNo - 1, 0] + "!";
		ShareSheet.Share(stText, string.IsNullOrEmpty(ImagePath) ? null : ImagePath);
	}

	public void call_SNS_SS_Default()
	{
		Application.CaptureScreenshot(stScreenShotPath, 1);
		blCaptureFlg = true;
	}

	// The capture is written at the end of the frame, so it is shared on the next one.
	void Update()
	{
		if(blCaptureFlg){
			blCaptureFlg = false;
			call_SNS(GameDataManager.Instance._ResultsNo, stScreenShotPath);
			GameResultManager.Instance.SS_Setting_End();
		}
	}
}
