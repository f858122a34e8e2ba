/*
 * Drives the game through a text command runner: each test sends lines such as scene loads, frame
 * advances, clicks, presses, messages and gyro readings through Program.Act, then inspects scene
 * objects, static flags, the ads manager, the share sheet and saved preferences. The tests read
 * and change shared static state such as BtnActController.GameButtonFlg, AdsManager.instance and
 * PlayerPrefs, which is why test parallelization is turned off for the assembly.
 */
using System;
using System.IO;
using MyLibrary;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// Runs each command line in the order given, one Program.Act call per line.
	/// </summary>
	static void Act(params string[] lines) { foreach(string line in lines) Program.Act(line); }
	static GameObject Find(string name) { return Program.Find(name); }
	static UISprite Sprite(string name) { return Find(name).GetComponent<UISprite>(); }
	static bool Playing(string clip) { return Find(clip).GetComponent<AudioSource>().isPlaying; }
	static float X(string name) { return Find(name).transform.localPosition.x; }
	/// <summary>
	/// Returns null when no object in GameObject.all has the name, so Active can test for objects
	/// that are absent.
	/// </summary>
	static GameObject Get(string name)
	{
		foreach(GameObject go in GameObject.all) if(go.name == name) return go;
		return null;
	}
	/// <summary>
	/// Is false both for a missing object and for one that exists but is inactive in the hierarchy.
	/// </summary>
	static bool Active(string name) { return Get(name) != null && Get(name).activeInHierarchy; }
	/// <summary>
	/// Opens the results screen for the given type number with a value of 60 and the white variant,
	/// then runs 50 frames.
	/// </summary>
	static void Results(int no) { Act("scene results " + no + " 60 white", "frames 50"); }
	/// <summary>
	/// Each step clicks Next and waits 31 frames. Paging shows the slide finishing within that
	/// time.
	/// </summary>
	static void ToPage(int page) { for(int i = 0; i < page; i++) Act("click Next", "frames 31"); }

	[Fact]
	public void TopScreen()
	{
		// With the flag cleared, the first top load leaves the interstitial count at 0, and the
		// reload raises it to 1.
		TopSceneController.TopAwakeFlg = false;
		Act("scene top");
		Assert.Equal("Nolmal_3_0", Sprite("Stand1").spriteName);
		Assert.Equal("Nolmal_4_0", Sprite("Stand2").spriteName);
		Assert.True(Playing("BGM_Top"));
		Assert.True(BtnActController.GameButtonFlg);
		Assert.Equal(0, AdsManager.instance.intIntersCount);
		Act("scene top");
		Assert.Equal(1, AdsManager.instance.intIntersCount);
	}

	[Fact]
	public void ResultsScreen()
	{
		Act("scene results 4 70 black");
		Assert.Equal("Result_TypeD", Sprite("Type").spriteName);
		Assert.Equal("30", Find("Numeric").GetComponent<UILabel>().text);
		Assert.Equal("70", Find("Numeric2").GetComponent<UILabel>().text);
		// The value 70 shows as 70 in Numeric2, and its complement 30 shows in Numeric and as a
		// slider value of 0.3.
		Assert.Equal(0.3f, Find("Slider").GetComponent<UISlider>().value, 4);
		Assert.Equal("Nolmal_4_0", Sprite("Stand1").spriteName);
		Assert.Equal("Nolmal_4_0", Sprite("Stand2").spriteName);
		Assert.True(Playing("BGM_Results"));
		Assert.False(BtnActController.GameButtonFlg);
		Assert.True(Active("Effect_Brack(Clone)"));
		// Leaving the intro shows Page0, re-enables buttons and removes the black effect clone.
		Act("click Next", "frames 50");
		Assert.True(Active("Page0"));
		Assert.True(BtnActController.GameButtonFlg);
		Assert.False(Active("Effect_Brack(Clone)"));
		Assert.Equal("Information of type D.\nSecond line of type D.", Get("Information").GetComponent<UILabel>().text);
	}

	[Fact]
	public void Paging()
	{
		Results(2);
		// The second Next arrives one frame into the slide and is ignored: after 30 more frames
		// only one page has passed.
		Act("click Next", "frames 1", "click Next");
		Assert.Equal(-20f, X("PointerRed"));
		Act("frames 30");
		// Page n sits at x = -640 * n, so Page1 is at -640 and Page3 at -1920.
		Assert.Equal(-640f, X("Pages"));
		Assert.True(Active("Page1"));
		Assert.False(Active("Page0"));
		Assert.True(BtnActController.GameButtonFlg);
		// Banner 3 is shown only while Page2 is current. It is off on Page1 and Page3.
		Assert.False(AdsManager.instance.dicBanner[3]);
		ToPage(1);
		Assert.True(AdsManager.instance.dicBanner[3]);
		Assert.Equal(0, AdsManager.instance.intIntersCount);
		ToPage(1);
		Assert.False(AdsManager.instance.dicBanner[3]);
		Act("click Back", "frames 31");
		ToPage(1);
		Assert.Equal(-1920f, X("Pages"));
		Assert.Equal(1, AdsManager.instance.intIntersCount);
	}

	[Fact]
	public void Unlock()
	{
		// Starting from an empty string, unlocking type 3 writes "001": unwritten slots are padded
		// with '0' up to the type's slot.
		PlayerPrefs.SetString("ResultsInfo", "");
		Results(3);
		Assert.False(Active("Information"));
		Act("send GameManager Lock_AdsVideo");
		Assert.Equal("001", PlayerPrefs.GetString("ResultsInfo", ""));
		ToPage(1);
		Assert.True(Active("Information"));
	}

	[Fact]
	public void ScreenshotShare()
	{
		Results(5);
		ToPage(3);
		// The capture jumps to Page0 and hides the paging controls and ads. After one frame it
		// shares ScreenShot.png and restores Page3.
		Act("click SS");
		Assert.True(Active("Page0"));
		foreach(string name in new string[]{ "Page3", "Next", "Back", "Pointer", "SS" }) Assert.False(Active(name));
		Assert.True(AdsManager.instance.blHidden);
		Act("frames 1");
		Assert.Equal("ScreenShot.png", ShareSheet.stLastImage);
		Assert.Contains("Type E", ShareSheet.stLastText);
		Assert.Equal(-1920f, X("Pages"));
		Assert.True(Active("Back"));
		Assert.True(Active("Pointer"));
		Assert.False(AdsManager.instance.blHidden);
		Assert.True(BtnActController.GameButtonFlg);
	}

	[Fact]
	public void SnsShare()
	{
		Results(6);
		ToPage(3);
		Act("click SNS");
		Assert.Equal("My type is Type F!", ShareSheet.stLastText);
		Assert.Null(ShareSheet.stLastImage);
	}

	/// <summary>
	/// Packs emission state, character sprite and stroke sound state into one string so a single
	/// assertion checks all three.
	/// </summary>
	static string Stroke()
	{
		return Find("Particle").GetComponent<ParticleSystem>().enableEmission + " " + Sprite("Chara").spriteName + " " + Playing("SE_NadeNade");
	}

	[Fact]
	public void Stroking()
	{
		Act("scene top", "press Chara");
		Assert.Equal("True Chara_Face_Nade True", Stroke());
		Act("release Chara");
		Assert.Equal("False Chara_Face False", Stroke());
		Act("press Chara");
		// While buttons are disabled, a press does not start stroking.
		BtnActController.ButtonPushFlag(false);
		Act("press Chara");
		Assert.Equal("False Chara_Face False", Stroke());
		BtnActController.ButtonPushFlag(true);
		// After EndNade, a press with buttons re-enabled still leaves the character idle.
		Act("send Chara EndNade", "press Chara");
		Assert.Equal("False Chara_Face False", Stroke());
	}

	[Fact]
	public void FloatingSprites()
	{
		Act("scene top");
		// Over 400 frames, Float1 stays within x -240..-160 and y 260..340, and Float2 within x
		// 160..240, with 0.01 tolerance.
		for(int i = 0; i < 400; i++){
			Act("frames 1");
			Assert.InRange(X("Float1"), -240.01f, -159.99f);
			Assert.InRange(X("Float2"), 159.99f, 240.01f);
			Assert.InRange(Find("Float1").transform.localPosition.y, 259.99f, 340.01f);
		}
		float x = X("Float1");
		Act("frames 10");
		Assert.NotEqual(x, X("Float1"));
		// Removing RandomiTween stops the motion, so the position holds for 120 frames.
		UnityEngine.Object.Destroy(Find("Floating").GetComponent<RandomiTween>());
		x = X("Float1");
		Act("frames 120");
		Assert.Equal(x, X("Float1"));
	}

	[Fact]
	public void GyroOverlay()
	{
		// Gravity (0.125, -1, 0), rotation rate (0.1, 0.2, 0.3) and an attitude quaternion of 90
		// degrees about Z. 0.125 prints as 0.13 through half-away-from-zero rounding.
		Act("scene top", "gyro 0.125 -1 0 0.1 0.2 0.3 0 0 0.7071068 0.7071068", "frames 1");
		Assert.Equal("【Gyro_Debug】 \ngravity:( X:0.13 Y: -1.00 Z: 0.00 )\nrotationRateUnbiased:( X:0.10 Y: 0.20 Z: 0.30 )\nvec3_Gyro:( X:0.00 Y: 0.00 Z: 90.00 )",
			Assert.Single(GUI.labels));
	}

	[Fact]
	public void FrostedGlass()
	{
		Act("scene top");
		Texture2D texture = (Texture2D)Sprite("Glass").mainTexture;
		// Expected red is a mean over 121 samples, 49 at 1 and 72 at 0.2, giving about 0.524.
		Assert.Equal((49f + 72f * 0.2f) / 121f, texture.GetPixel(5, 5).r, 4);
		for(int x = 0; x < 16; x++){
			for(int y = 0; y < 16; y++){
				// Only border pixels are checked: 1 inside the square 4..11 and 0.2 outside it.
				if(x < 5 || y < 5 || x >= 11 || y >= 11) Assert.Equal(x >= 4 && x < 12 && y >= 4 && y < 12 ? 1f : 0.2f, texture.GetPixel(x, y).r, 4);
			}
		}
		// Regenerating over a blank 16x16 texture leaves the centre fully transparent.
		Sprite("Glass").mainTexture = new Texture2D(16, 16);
		Find("Glass").GetComponent<NGUI_GradateImage>().Gradient();
		Assert.Equal(0f, ((Texture2D)Sprite("Glass").mainTexture).GetPixel(8, 8).a);
	}

	[Fact]
	public void GaussianShadow()
	{
		Act("scene top");
		Texture2D texture = (Texture2D)Sprite("Shadow").mainTexture;
		float total = 0f;
		foreach(Color pixel in texture.GetPixels(0)){
			// Every pixel is white. Only alpha carries the shadow, and its total lies between 63
			// and 64.01.
			Assert.Equal(3f, pixel.r + pixel.g + pixel.b);
			total += pixel.a;
		}
		Assert.InRange(total, 63f, 64.01f);
		Assert.InRange(texture.GetPixel(4, 4).a, 0.3f, 0.7f);
		Assert.InRange(texture.GetPixel(2, 8).a, 0.01f, 0.2f);
	}

	[Fact]
	public void RenderQueues()
	{
		Act("scene top");
		// Children inherit their parent's render queue: Front parts get 90000 and Back parts
		// -90000.
		foreach(string name in new string[]{ "Front", "FrontChild" }) Assert.Equal(90000, Find(name).renderer.sharedMaterial.renderQueue);
		foreach(string name in new string[]{ "Back", "BackChild" }) Assert.Equal(-90000, Find(name).renderer.sharedMaterial.renderQueue);
	}

	[Fact]
	public void ParticleLayer()
	{
		Act("scene top", "send Particles set_Layer 5");
		// Setting layer 5 gives render queue 3005 and sorting order 30001.
		Assert.Equal(3005, Find("Particle").renderer.sharedMaterial.renderQueue);
		Assert.Equal(30001, Find("Particle").renderer.sortingOrder);
	}

	[Fact]
	public void ScreenShot()
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is captured so the logged screenshot line can be checked. The finally
		// block restores the writer even if the click throws.
		Console.SetOut(output);
		try {
			Act("scene top", "click ShotButton");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("Screenshot ../../../../DCIM/Test_image.png 1280x2272", output.ToString());
		// The button label shows the saved path prefixed with "path".
		Assert.Equal("path../../../../DCIM/Test_image.png", Find("ShotButton").GetComponent<UILabel>().text);
	}

	[Fact]
	public void HalfAdjustRoundsHalfAwayFromZero()
	{
		// 0.125 rounds to 0.13 and -0.125 to -0.13, while 0.124 rounds to 0.12.
		Assert.Equal(0.13f, MyMethod.ToHalfAdjust(0.125f, 2));
		Assert.Equal(-0.13f, MyMethod.ToHalfAdjust(-0.125f, 2));
		Assert.Equal(0.12f, MyMethod.ToHalfAdjust(0.124f, 2));
	}

	[Fact]
	public void SavedSlotsAndResultsOutsideTheTypes()
	{
		Act("scene results 1 60 white");
		// Writing slot 2 on an empty key gives "001", and then writing slot 0 gives "201".
		GameDataManager.Instance._SAVEGameDate("Padding", 2, '1');
		Assert.Equal("001", PlayerPrefs.GetString("Padding", ""));
		GameDataManager.Instance._SAVEGameDate("Padding", 0, '2');
		Assert.Equal("201", PlayerPrefs.GetString("Padding", ""));
		PlayerPrefs.SetString("ResultsInfo", "");
		Act("send GameManager Lock_AdsVideo");
		Assert.Equal("1", PlayerPrefs.GetString("ResultsInfo", ""));
		PlayerPrefs.SetString("ResultsInfo", "");
		// Type 0 also records "1", and its Type sprite keeps the plain name "Type".
		Act("scene results 0 60 white", "send GameManager Lock_AdsVideo");
		Assert.Equal("1", PlayerPrefs.GetString("ResultsInfo", ""));
		Assert.Equal("Type", Sprite("Type").spriteName);
	}

	[Fact]
	public void ResultsButtonsThatDoNothing()
	{
		Results(2);
		// Back on the first page and Next on the last leave the pages in place and buttons
		// enabled.
		Act("send GameManager BackButtonPUSH", "frames 31");
		Assert.Equal(0f, X("Pages"));
		Assert.True(BtnActController.GameButtonFlg);
		ToPage(3);
		Act("send GameManager NextButtonPUSH", "frames 31");
		Assert.Equal(-1920f, X("Pages"));
		Assert.True(BtnActController.GameButtonFlg);
		// With SNSshareFlg cleared, the screenshot button keeps Page3 shown and the ads visible.
		SocialManager.Instance.SNSshareFlg = false;
		Act("click SS");
		Assert.True(Active("Page3"));
		Assert.True(BtnActController.GameButtonFlg);
		Assert.False(AdsManager.instance.blHidden);
	}
}
