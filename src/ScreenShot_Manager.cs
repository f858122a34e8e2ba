/*
 * Shoot_ScreenShot writes a PNG screenshot to a fixed relative path and shows the path in uil. The
 * GUI style and rectangle built in Start are used only by ViewText.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScreenShot_Manager : MonoBehaviour {
	public	UILabel	uil;
	GUIStyle guiStyle;
	Rect rectView;
	float maxScale = 2048.0f;
	string path = string.Empty;
	string[] Debug_Text = new string[3];
	string Debug_ViewText = string.Empty;
	
	void Start () {
		GUI_ViewSeting();
	}
	
	public void Shoot_ScreenShot () {
		path ="../../../../DCIM/";
		path = path + "Test_image.png";
		uil.text = "path"+ path;
	    	float n = Mathf.Max (Screen.width, Screen.height);
		    // The supersize factor scales the longer screen side toward 2048: 1136 gives 1.80,
		    // which rounds to 2.
		    int nScale = Mathf.RoundToInt (maxScale / n);
		    Application.CaptureScreenshot (path, nScale);
	}
	
	void OnGUI()
	{
		
	}
	private void GUI_ViewSeting()
	{
		Texture2D texView = new Texture2D(1,1);
		texView.SetPixel(0,0,Color.black);
		texView.Apply();
		guiStyle            = new GUIStyle();
		guiStyle.fontSize   = 20;
		guiStyle.normal.textColor = Color.red;
		guiStyle.normal.background = texView;
		rectView            = new Rect(10,105,600,50);
	}
	
	private void ViewText()
	{
		GUI.Label( rectView , "path = " + path,guiStyle);
	}
}
