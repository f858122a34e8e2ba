/*
 * Base for scene controllers: the first Start loads ResultsText once into a static table kept
 * across scenes, then runs the subclass's Game_IStart.
 */
using UnityEngine;

public abstract class GameManager : MonoBehaviour {

	public static bool GamePlayFlg;
	public static string[,] LoadResultsText;

	void Start()
	{
		if(LoadResultsText == null){
			string[] stLines = ((TextAsset)Resources.Load("ResultsText")).text.Trim().Split('\n');
			LoadResultsText = new string[stLines.Length, 2];
			for(int i = 0; i < stLines.Length; i++){
				// A line splits at its first comma only, so "A,b,c" gives A and "b,c"; a line
				// without a comma throws.
				string[] stCells = stLines[i].Trim().Split(new char[]{','}, 2);
				LoadResultsText[i,0] = stCells[0];
				LoadResultsText[i,1] = stCells[1];
			}
		}
		Game_IStart();
	}

	protected abstract void Game_IStart();

	protected void Brack_IN()
	{
		GameObject goEffect = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack", GameObject.FindGameObjectWithTag("EffectPanel").transform);
		MyLibrary.MyMethod._setTweenAlpha(ref goEffect, 0.8f, 1.0f, 0.0f);
	}
}
