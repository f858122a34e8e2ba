/*
 * Blurs the sprite's texture with a box filter when the object starts. Every pixel is first copied
 * into a new texture. Then each pixel at least degree away from every edge gets the mean RGB of
 * its square neighbourhood, keeping its own alpha. The result becomes the sprite's main texture.
 */
using UnityEngine;
/// <summary>
/// すりガラス
/// </summary>
public class NGUI_GradateImage : MonoBehaviour {

	float sumr;
	float sumg;
	float sumb;
	public int degree = 5;
	UISprite uiTex;
	Texture2D img;
	Texture2D copyTex;
	// Use this for initialization
	void Start () {
		Gradient();
	}
	
	
	public void Gradient(){
		uiTex = gameObject.GetComponent<UISprite>();
		img = (Texture2D)uiTex.mainTexture;
		copyTex = new Texture2D(img.width, img.height);

		int w = copyTex.width;
		int h = copyTex.height;
		Debug.Log("width =" + w);
		Debug.Log("height =" + h);
		//アップロード領域を確保するため、出力用テクスチャにすべてのピクセルを 1度読込んでおく
		for (int i = 0; i < w; i++){
			for (int j = 0; j < h; j++){
				Color32 col = img.GetPixel(i, j);
				copyTex.SetPixel(i, j, col);
			}		
		}
		//スムース化を適用
		for (int i = degree; i < w - degree; i++){
			// Pixels within degree of an edge keep their plain copied colour.
			for (int j = degree; j < h - degree; j++){
				//周囲ピクセルのRGBの総和をメモリに格納
				sumr = sumg = sumb =0;
				for (int space = -degree; space <= degree; space++){
					for (int height = -degree; height <= degree; height++){
						sumr += img.GetPixel(i+space, j+height).r;
						sumg += img.GetPixel(i+space, j+height).g;
						sumb += img.GetPixel(i+space, j+height).b;
					}
				}
				// Samples per average; degree 5 gives 11 * 11 = 121.
				int pixNum = ((degree * 2 + 1) * (degree * 2 + 1));
				Color mycolor = new Color(sumr / pixNum, sumg / pixNum, sumb / pixNum, img.GetPixel(i, j).a);
				//総和を平均化して対象ピクセルに描過する
				copyTex.SetPixel(i, j, mycolor);
			}
		}//グラデ終了
		//作業結果を反映		
		copyTex.Apply();
		uiTex.mainTexture = copyTex;
	}
}
