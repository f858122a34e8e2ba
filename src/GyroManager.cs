/*
 * Turns the gyro on at Start and each frame stores its attitude as Euler angles in degrees in
 * vec3_Gyro, read through the lazily found Instance.
 */
using UnityEngine;

public class GyroManager : MonoBehaviour {

	private static GyroManager myInstance;
	public static GyroManager Instance
	{
		get  {
			if(myInstance==null){
				myInstance= FindObjectOfType(typeof(GyroManager)) as GyroManager;
			}
			return myInstance;
		}
	}

	public Vector3 vec3_Gyro;

	void Start()
	{
		Input.gyro.enabled = true;
	}

	void Update()
	{
		vec3_Gyro = Input.gyro.attitude.eulerAngles;
	}
}
