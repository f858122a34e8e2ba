/*
 * Holds the result number, percentage and scene flag, and stores flags as characters in
 * PlayerPrefs strings.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour {

	private static GameDataManager myInstance;
	public static GameDataManager Instance
	{
		get  {
			if(myInstance==null){
				myInstance= FindObjectOfType(typeof(GameDataManager)) as GameDataManager;
			}
			return myInstance;
		}
	}

	public bool	_SceneMoveFlg;
	public int	_ResultsNo;
	public float	_Percentage;

	/// <summary>
	/// Pads with '0' to index+1 characters before replacing one: an empty key with index 2 and '1'
	/// stores "001".
	/// </summary>
	public void _SAVEGameDate(string key, int index, char value)
	{
		char[] chData = PlayerPrefs.GetString(key, string.Empty).PadRight(index + 1, '0').ToCharArray();
		chData[index] = value;
		PlayerPrefs.SetString(key, new string(chData));
		PlayerPrefs.Save();
	}
}
