/*
 * Sets its own sprite to a given face name, or back to stNormalFace.
 */
using UnityEngine;

public class Animation_FaceChange : MonoBehaviour {

	[SerializeField]
	string	stNormalFace;

	public void SwitchFace_ChangeModeFALSE(string face)
	{
		GetComponent<UISprite>().spriteName = face;
	}

	public void SwitchFace_ChangeModeTRUE()
	{
		GetComponent<UISprite>().spriteName = stNormalFace;
	}
}
