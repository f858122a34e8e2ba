/*
 * Switches one particle system's emission. Instance is set in Start or found on demand, Start
 * turns emission off, and ParticleMode turns it on or off, defaulting to on.
 */
using UnityEngine;

public class ParticleInstans : MonoBehaviour {
	
	[SerializeField]
	ParticleSystem	ps;
	
	void Start () {
		myInstance = this;
		ParticleMode(false);
	}
	

	public static ParticleInstans Instance
	{
		get  {
			if(myInstance==null)
			{
				myInstance= FindObjectOfType(typeof(ParticleInstans)) as ParticleInstans;
			}
			return myInstance;
		}
	}
	
	private static ParticleInstans myInstance;
	

	public void ParticleMode(bool Mode =true)
	{
		ps.enableEmission = Mode;
	}
}
