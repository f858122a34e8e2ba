/*
 * Gives the first active AudioManager, cached until it is destroyed; the engine's null check then
 * makes it look up again.
 */
using UnityEngine;

public static class GC {

	private static AudioManager myAudioManager;
	public static AudioManager C_AudioManager
	{
		get  {
			if(myAudioManager==null){
				myAudioManager= Object.FindObjectOfType(typeof(AudioManager)) as AudioManager;
			}
			return myAudioManager;
		}
	}
}
