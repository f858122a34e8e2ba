/*
 * Sends its target the message stFunctionName on a click, but only while the static GameButtonFlg,
 * shared by every button, is true.
 */
using UnityEngine;

public class BtnActController : MonoBehaviour {

	public static bool GameButtonFlg;

	public GameObject	goTarget;
	public string	stFunctionName;

	public static void ButtonPushFlag(bool flg)
	{
		GameButtonFlg = flg;
	}

	void OnClick()
	{
		if(GameButtonFlg){
			goTarget.SendMessage(stFunctionName);
		}
	}
}
