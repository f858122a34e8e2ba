// Stand-in for the device's share sheet: it prints what would be shared and keeps the last share.
using UnityEngine;

public static class ShareSheet {
	public static string stLastText, stLastImage;

	public static void Share(string text, string imagePath)
	{
		stLastText = text;
		stLastImage = imagePath;
		Debug.Log("Share: " + text + (imagePath == null ? "" : " with " + imagePath));
	}
}
