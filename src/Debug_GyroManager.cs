/*
 * Shows a gyroscope debug overlay. Every frame, Update formats the gravity vector, the unbiased
 * rotation rate and GyroManager.Instance.vec3_Gyro into three strings. OnGUI draws them as one
 * label, but only while Debug_ViewFlg is ticked in the inspector. GUI_ViewSeting builds the label
 * style and rectangle and is called from both Reset and Start. ExecuteInEditMode makes the code
 * run in the editor as well.
 */
using UnityEngine;


[ExecuteInEditMode]
public class Debug_GyroManager : MonoBehaviour {
	[SerializeField]
	bool Debug_ViewFlg = false;
	GUIStyle guiStyle;
	Rect rectView;
	string[] Debug_Text = new string[3];
	string Debug_ViewText = string.Empty;

	void Reset()
	{
		GUI_ViewSeting();
	}
	void Start () {
		GUI_ViewSeting();
	}
		
	/// <summary>
	/// Update reads the gyro each frame; OnGUI draws it.
	/// </summary>
	void Update () {
		Debug_Text[0] = "gravity:" + ReturnFloat(Input.gyro.gravity);
		Debug_Text[1] = "rotationRateUnbiased:" + ReturnFloat(Input.gyro.rotationRateUnbiased);
		Debug_Text[2] = "vec3_Gyro:" + ReturnFloat(GyroManager.Instance.vec3_Gyro);

	}
	void OnGUI()
	{
		if(Debug_ViewFlg){
			ViewText();
		}
	}
	private void GUI_ViewSeting()
	{
		// A 1x1 black texture serves as the label's solid background fill.
		Texture2D texView = new Texture2D(1,1);
		texView.SetPixel(0,0,Color.black);
		texView.Apply();
		guiStyle            = new GUIStyle();
		guiStyle.fontSize   = 20;
		guiStyle.normal.textColor = Color.green;
		guiStyle.normal.background = texView;
		rectView            = new Rect(10,5,400,100);
	}
	
	private void ViewText()
	{
		GUI.Label( rectView , "【Gyro_Debug】 \n" + Debug_Text[0] + "\n" + Debug_Text[1] + "\n" + Debug_Text[2],guiStyle);
	}
	string ReturnFloat(Vector3 Vect)
	{
		string[] Stab = new string[3];
				
		// Each component goes through ToHalfAdjust with 2. The result is then printed with the
		// "0.00" format, so it always shows exactly two decimals; 0.5 appears as 0.50.
		Stab[0] = "( X:" 	+ MyLibrary.MyMethod.ToHalfAdjust(Vect.x, 2).ToString("0.00");
		Stab[1] = " Y: "	+ MyLibrary.MyMethod.ToHalfAdjust(Vect.y, 2).ToString("0.00");
		Stab[2] = " Z: "	+ MyLibrary.MyMethod.ToHalfAdjust(Vect.z, 2).ToString("0.00") + " )";
		return Stab[0]+Stab[1]+Stab[2];
	}
	
	/// <summary>
	/// Quaternion variant of the same text, adding the W component before the closing parenthesis.
	/// </summary>
	string ReturnFloat(Quaternion Qa)
	{
		string[] Stab = new string[4];
				
		Stab[0] = "( X:" 	+ MyLibrary.MyMethod.ToHalfAdjust(Qa.x, 2).ToString("0.00");
		Stab[1] = " Y: "	+ MyLibrary.MyMethod.ToHalfAdjust(Qa.y, 2).ToString("0.00");
		Stab[2] = " Z: "	+ MyLibrary.MyMethod.ToHalfAdjust(Qa.z, 2).ToString("0.00");
		Stab[3] = " W: "	+ MyLibrary.MyMethod.ToHalfAdjust(Qa.w, 2).ToString("0.00") + " )";
		return Stab[0]+Stab[1]+Stab[2]+Stab[3];
	}
}
