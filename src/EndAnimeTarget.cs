/*
 * Called when an effect animation ends: sends stEndEvent, unless empty, to the first active
 * GameManager's object, then destroys its own object if blDestroyFlg is set.
 */
using UnityEngine;

public class EndAnimeTarget : MonoBehaviour {

	public string	stEndEvent = string.Empty;
	public bool	blDestroyFlg = true;

	public void _EndAnimation()
	{
		if(stEndEvent != string.Empty){
			((GameManager)FindObjectOfType(typeof(GameManager))).gameObject.SendMessage(stEndEvent);
		}
		if(blDestroyFlg){
			Destroy(gameObject);
		}
	}
}
