/*
 * Handles a stroking touch. While pressed with game buttons enabled, it starts the particles,
 * switches AmFc to the St_Face face and plays the stroking sound. On release it stops all three
 * and calls SwitchFace_ChangeModeTRUE. The collider is off in Awake, on from Start, and off again
 * after EndNade.
 */
using System;
using UnityEngine;

public class NadeNadeManager : MonoBehaviour
{
	[SerializeField]
	Animation_FaceChange	AmFc;
	
	[SerializeField]
	string	St_Face;
	
	void Awake()
	{
		GetComponent<BoxCollider>().enabled = false;
	}
	
	void Start () {
		GetComponent<BoxCollider>().enabled = true;
	}
	
	public void EndNade()
	{
		GetComponent<BoxCollider>().enabled = false;
		NadeMode(false);
	}
	
	void OnPress(bool isPressed)
	{
		// With an empty St_Face, presses are ignored.
		if(string.Empty != St_Face){
			if(isPressed && BtnActController.GameButtonFlg){ 		
				NadeMode(true);
			}else{
				NadeMode(false);
			}
		}
	}
	
	void NadeMode(bool m_ModeFlg)
	{
		if(m_ModeFlg){
			Debug.Log("NadeNadeManager isPressed=TRUE");
			ParticleInstans.Instance.ParticleMode(true);
			AmFc.SwitchFace_ChangeModeFALSE(St_Face);
			GC.C_AudioManager._Play("SE_NadeNade");
		}else{
			ParticleInstans.Instance.ParticleMode(false);
			AmFc.SwitchFace_ChangeModeTRUE();
			Debug.Log("NadeNadeManager isPressed=FALSE");
			GC.C_AudioManager._Stop("SE_NadeNade");
		}
	}
}
