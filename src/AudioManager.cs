/*
 * Plays or stops the child AudioSource whose clip has the given name, and _Play stops the source
 * before playing it. An unknown name gives null and the call throws.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	public void _Play(string stName)
	{
		AudioSource source = FindSource(stName);
		source.Stop();
		source.Play();
	}

	public void _Stop(string stName)
	{
		FindSource(stName).Stop();
	}

	AudioSource FindSource(string stName)
	{
		foreach(AudioSource source in gameObject.GetComponentsInChildren<AudioSource>()){
			if(source.clip.name == stName){
				return source;
			}
		}
		return null;
	}
}
