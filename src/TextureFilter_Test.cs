/*
 * On start, replaces the UISprite material's main texture with a copy whose alpha
 * TextureFilter.Instance has blurred at sigma 1.
 */
using UnityEngine;

public class TextureFilter_Test : MonoBehaviour {
	
	void Start () {
		Texture2D Tex = (Texture2D)transform.GetComponent<UISprite>().material.mainTexture;

		Texture2D NewTexture = TextureFilter.Instance.Change_Gaussian(Tex,1.0f);

		transform.GetComponent<UISprite>().material.mainTexture = NewTexture;
	}
}
