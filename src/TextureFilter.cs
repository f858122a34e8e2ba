/*
 * Blurs only the alpha channel of a texture with a separable Gaussian. A 1D kernel is built from
 * sig and applied down each column into tmp, then along each row. The output is white pixels
 * carrying the blurred alpha. Instance is found lazily with FindObjectOfType.
 */
using UnityEngine;
using System.Linq;

public class TextureFilter : MonoBehaviour {
	public TextureFilter ()
	{
	}
	private static TextureFilter myInstance;
	public static TextureFilter Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(TextureFilter)) as TextureFilter;
			}
			return myInstance;
		}
	}

	public Texture2D Change_Gaussian(Texture2D Tex, float sig)
	{
		int w = Tex.width;
		int h = Tex.height;

    // The kernel spans 3 sigma on each side: sig 1 gives ksize 7 and half-width 3.
    int ksize = (int)(Mathf.Ceil(3.0f * sig) * 2 + 1.0f);
    int hksize = (ksize - 1) / 2;

    float[] kernel = new float[ksize];
    sig = 2.0f * sig * sig;
    // sig now holds 2 sigma squared, so each weight is exp(-d^2 / (2 sigma^2)) / sqrt(2 pi
    // sigma^2).
    float n = Mathf.Sqrt(sig * Mathf.PI);
    for (int i = 0; i < ksize; i++) {
        int j = (i - hksize) * (i - hksize);
        kernel[i] = Mathf.Exp(-j / sig) / n;
    }
    // Pixels are read from mip level 0 and indexed x + y * w.
    float[] oldimage = (from x in Tex.GetPixels(0) select x.a).ToArray();
    float[] tmp = new float[oldimage.Length];
    Color[] dstimage = new Color[oldimage.Length];

    for (int ix = 0; ix < w; ix++) {
        for (int jx = 0; jx < h; jx++) {
            float densityx = 0;
            for (int k = 0; k < ksize; k++) {
                int jjx = jx + k - hksize;
                // Samples past the edge are skipped, not clamped, so edge pixels get less total
                // weight.
                if (jjx < 0 || jjx >= h) continue;
                densityx += kernel[k] * oldimage[ix + jjx * w];
            }
            tmp[ix + jx * w] = densityx;
        }
    }
    for (int ix = 0; ix < w; ix++) {
        for (int jx = 0; jx < h; jx++) {
            float densityx = 0;
            for (int k = 0; k < ksize; k++) {
                int jjx = ix + k - hksize;
                if (jjx < 0 || jjx >= w) continue;
                densityx += kernel[k] * tmp[jjx + jx * w];
            }
            //画素値を設定
            dstimage[ix + jx * w] = new Color(1.0f, 1.0f, 1.0f, densityx);
        }
    }

		Texture2D NewTexture = new Texture2D(w,h);
		NewTexture.SetPixels(dstimage);
		NewTexture.Apply();

		return NewTexture;
	}
}
