/*
 * Sets a stand sprite's name from a character type and a face number; other scripts reach it
 * through Instance, the first active one.
 */
using UnityEngine;

public class Animation_Manager : MonoBehaviour {

	private static Animation_Manager myInstance;
	public static Animation_Manager Instance
	{
		get  {
			if(myInstance==null){
				myInstance= FindObjectOfType(typeof(Animation_Manager)) as Animation_Manager;
			}
			return myInstance;
		}
	}

	public bool PlaySE_Flg;

	[SerializeField]
	UISprite[]	uisStand;

	public void ChangeCharaStand(EnumCharaType chara, int standNo, int faceNo)
	{
		// standNo counts from 1: (Nolmal_2, 1, 3) names uisStand[0] "Nolmal_2_3".
		uisStand[standNo - 1].spriteName = chara.ToString() + "_" + faceNo;
	}
}
