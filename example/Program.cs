// The start: it does Unity's part for the scripts in src/. It builds the top and results scenes as the
// editor holds them, plays frames and passes on the user's touches and clicks, read one a line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Builds the scene named by the arguments, then runs one action per input line until input
	/// ends. A failing action prints its innermost error and the loop goes on, but a failing first
	/// scene command is not caught and ends the program.
	/// </summary>
	public static void Main(string[] args)
	{
		if(args.Length == 0){
			Console.WriteLine("usage: dotnet run -- top | results NO PERCENT white|black");
			return;
		}
		Act("scene " + string.Join(" ", args));
		string line;
		while((line = Console.ReadLine()) != null){
			try {
				Act(line);
			} catch(Exception e) {
				Console.WriteLine("error: " + e.GetBaseException().Message);
			}
		}
	}

	/// <summary>
	/// Splits on spaces and drops empty words, so extra blanks do no harm, then acts on the first
	/// word. A missing or non-numeric argument throws, which Main reports.
	/// </summary>
	public static void Act(string line)
	{
		string[] w = line.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return;
		switch(w[0]){
		// Each pass plays one frame, so "frames 3" plays three, and zero or a negative count plays
		// none.
		case "frames": for(int i = int.Parse(w[1]); i > 0; i--) Object.Step(); break;
		case "click": Touch(w[1], "OnClick"); break;
		case "press": Touch(w[1], "OnPress", true); break;
		case "release": Touch(w[1], "OnPress", false); break;
		// The message goes to the first active object with that name, with one integer only when a
		// fourth word is given; with no fourth word it passes no argument.
		case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? new object[]{int.Parse(w[3])} : new object[0]); break;
		case "gyro":
			// Slot i holds word i, so words 1-3 are gravity, 4-6 the unbiased rotation rate and
			// 7-10 the attitude x, y, z, w; fewer than ten numbers throws.
			float[] f = new float[11];
			for(int i = 1; i < f.Length; i++) f[i] = float.Parse(w[i]);
			Input.gyro.gravity = new Vector3(f[1], f[2], f[3]);
			Input.gyro.rotationRateUnbiased = new Vector3(f[4], f[5], f[6]);
			Input.gyro.attitude = new Quaternion(f[7], f[8], f[9], f[10]);
			break;
		case "scene":
			// ToArray is needed because Destroy removes each object from GameObject.all while the
			// loop walks it. Templates made by Prefab are not in that list and survive.
			foreach(GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
			Screen.width = 640;
			Screen.height = 1136;
			Prefab("Effect/Effect_White");
			Prefab("Effect/Effect_Brack");
			// Any first argument other than top builds the results scene from words 2-4. Only the
			// exact word white sets the flag; "black" or anything else clears it.
			if(w[1] == "top") Top(); else Results(int.Parse(w[2]), float.Parse(w[3]), w[4] == "white");
			// One frame runs Awake and Start of everything new, then Update and OnGUI, before the
			// next command is read.
			Object.Step();
			break;
		case "show": Show(); break;
		default: Console.WriteLine("unknown action: " + line); break;
		}
	}

	/// <summary>
	/// Returns the first active object with that exact name, in creation order. None throws, so
	/// clicking a hidden object reports an error.
	/// </summary>
	public static GameObject Find(string name)
	{
		foreach(GameObject go in GameObject.all) if(go.name == name && go.activeInHierarchy) return go;
		throw new ArgumentException("no active object " + name);
	}

	/// <summary>
	/// The message is sent only when the object has an enabled collider. A button whose collider a
	/// script turned off prints a notice instead.
	/// </summary>
	static void Touch(string name, string message, params object[] args)
	{
		GameObject go = Find(name);
		Collider collider = go.GetComponent<Collider>();
		if(collider != null && collider.enabled) go.SendMessage(message, args);
		else Console.WriteLine(name + " takes no touch now");
	}

	static void Top()
	{
		Add<TopSceneController>(Make("GameManager", null));
		Common();
		Add<GyroManager>(Make("GyroManager", null));
		GameObject chara = Make("Chara", null);
		chara.AddComponent<BoxCollider>();
		Add<UISprite>(chara, "spriteName", "Chara_Face");
		Add<NadeNadeManager>(chara, "AmFc", Add<Animation_FaceChange>(chara, "stNormalFace", "Chara_Face"), "St_Face", "Chara_Face_Nade");
		GameObject particle = Make("Particle", Make("Particles", null).AddComponent<ParticleLayer>().gameObject);
		Add<Renderer>(particle, "sharedMaterial", new Material());
		Add<ParticleInstans>(particle, "ps", particle.AddComponent<ParticleSystem>());
		Add<RandomiTween>(Make("Floating", null), "InstObjs", new List<GameObject>{ Sprite("Float1", null, -200f, 300f), Sprite("Float2", null, 200f, 300f) },
			"MaxWide", 40, "MaxHigh", 40, "MinSpeed", 60f, "MaxSpeed", 120f);
		Add<Debug_GyroManager>(Make("Debug_Gyro", null), "Debug_ViewFlg", true);
		// Flomt yields an object named Front and Back one named Back, each with a renderer, a
		// child renderer and an NGUI_Render of that type.
		foreach(EnumRenderType type in new EnumRenderType[]{ EnumRenderType.Flomt, EnumRenderType.Back }){
			GameObject go = Make(type == EnumRenderType.Flomt ? "Front" : "Back", null);
			Add<Renderer>(Make(go.name + "Child", go), "sharedMaterial", new Material());
			Add<Renderer>(go, "sharedMaterial", new Material());
			Add<NGUI_Render>(go, "RenderType", type);
		}
		// With no target, the button sends Shoot_ScreenShot to itself, where the
		// ScreenShot_Manager is added.
		GameObject shot = Button("ShotButton", null, "Shoot_ScreenShot");
		Add<ScreenShot_Manager>(shot, "uil", shot.AddComponent<UILabel>());
		Picture("Glass", new Color(0.2f, 0.2f, 0.2f), new Color(1f, 1f, 1f)).AddComponent<NGUI_GradateImage>();
		GameObject shadow = Picture("Shadow", new Color(0f, 0f, 0f, 0f), Color.black);
		shadow.AddComponent<TextureFilter_Test>();
		shadow.AddComponent<TextureFilter>();
	}

	static void Results(int no, float percent, bool white)
	{
		GameObject manager = Make("GameManager", null);
		Common();
		Add<GameDataManager>(Make("GameDataManager", null), "_ResultsNo", no, "_Percentage", percent, "_SceneMoveFlg", white);
		Make("AdsViewSeting", null).AddComponent<AdsViewSeting>();
		Make("SocialManager", null).AddComponent<SocialManager>();
		GameObject pages = Make("Pages", null), pointer = Make("Pointer", null);
		GameObject[] page = new GameObject[4];
		for(int i = 0; i < page.Length; i++){
			page[i] = Make("Page" + i, pages);
			// Pages sit 640 apart, at x 0, 640, 1280 and 1920, one screen width each.
			page[i].transform.localPosition = new Vector3(640f * i, 0f, 0f);
		}
		// PointerRed is the pointer's only child, which GetChild(0) below relies on. It starts at
		// -60, the first of the four pointer positions.
		Make("PointerRed", pointer).transform.localPosition = new Vector3(-60f, 0f, 0f);
		GameObject information = Make("Information", page[1]);
		// Hidden at the start, so Find cannot reach it until a script shows it.
		information.SetActive(false);
		// Button makes its object without a parent, so the SNS and SS buttons are moved under page
		// 3 afterwards.
		Button("SNS", manager, "Result_SNSButton").transform.parent = page[3].transform;
		Button("SS", manager, "SS_Setting_Start").transform.parent = page[3].transform;
		// Fields are set by name through Add, so each string must match a field exactly, spelling
		// included; an unknown name throws.
		Add<GameResultManager>(manager, "MoveObject_Parent", page, "PointerSObj", pointer, "PointerRedObj", pointer.transform.GetChild(0).gameObject,
			"PoiniterPostionX", new float[]{ -60f, -20f, 20f, 60f }, "MoveObj", pages,
			"goButtonBack", Button("Back", manager, "BackButtonPUSH"), "goButtonNext", Button("Next", manager, "NextButtonPUSH"),
			"UISlider_Color", Make("Slider", page[0]).AddComponent<UISlider>(), "uisText_Type", Sprite("Type", page[0], 0f, 400f).GetComponent<UISprite>(),
			"uilText_Numeric", Make("Numeric", page[0]).AddComponent<UILabel>(), "uilText_Numeric2", Make("Numeric2", page[0]).AddComponent<UILabel>(),
			"uilText_information", information.AddComponent<UILabel>(), "goText_information", information);
	}

	/// <summary>
	/// Objects both scenes share: an AudioManager with one child AudioSource per clip name, two
	/// stand sprites, the ads manager, and the panel tagged EffectPanel that effects are placed
	/// under.
	/// </summary>
	static void Common()
	{
		GameObject audio = Make("AudioManager", null), stands = Make("Animation_Manager", null);
		audio.AddComponent<AudioManager>();
		foreach(string clip in new string[]{ "BGM_Top", "BGM_Results", "SE_Button", "SE_NadeNade" }){
			AudioSource source = Make(clip, audio).AddComponent<AudioSource>();
			source.clip = new AudioClip();
			// AudioManager finds a source by clip name, so each clip is named after its object.
			source.clip.name = clip;
		}
		Add<Animation_Manager>(stands, "uisStand", new UISprite[]{ Add<UISprite>(Make("Stand1", stands)), Add<UISprite>(Make("Stand2", stands)) });
		Make("AdsManager", null).AddComponent<AdsManager>();
		Make("EffectPanel", null).tag = "EffectPanel";
	}

	/// <summary>
	/// Makes an effect template named after the text past the first slash ("Effect/Effect_White"
	/// gives "Effect_White"), with a sprite of that name and an EndAnimeTarget.
	/// </summary>
	static void Prefab(string path)
	{
		GameObject go = new GameObject(path.Substring(path.IndexOf('/') + 1));
		// Taken out of GameObject.all, so the template never updates, shows or is found; only its
		// clones take part.
		GameObject.all.Remove(go);
		Add<UISprite>(go, "spriteName", go.name);
		go.AddComponent<EndAnimeTarget>();
		Resources.prefabs[path] = go;
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		if(parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Adds a T and sets each name/value pair on it by reflection, private fields included. An odd
	/// count runs past the array and throws, as does an unknown name.
	/// </summary>
	static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		for(int i = 0; i < fields.Length; i += 2){
			typeof(T).GetField((string)fields[i], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, fields[i + 1]);
		}
		return c;
	}

	/// <summary>
	/// A parentless object with a box collider, so Touch reaches it. Its BtnActController sends
	/// method to target, or to the button itself when target is null.
	/// </summary>
	static GameObject Button(string name, GameObject target, string method)
	{
		GameObject go = Make(name, null);
		go.AddComponent<BoxCollider>();
		Add<BtnActController>(go, "goTarget", target ?? go, "stFunctionName", method);
		return go;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0f);
		Add<UISprite>(go, "spriteName", name);
		return go;
	}

	// A blank 16x16 placeholder: a square from 4 to 11 in a plain field.
	static GameObject Picture(string name, Color field, Color square)
	{
		Texture2D texture = new Texture2D(16, 16);
		for(int x = 0; x < 16; x++){
			for(int y = 0; y < 16; y++) texture.SetPixel(x, y, x >= 4 && x < 12 && y >= 4 && y < 12 ? square : field);
		}
		// The sprite gets its own material before mainTexture is set, because the sprite stores
		// the texture on its material.
		GameObject go = Sprite(name, null, 0f, 0f);
		go.GetComponent<UISprite>().material = new Material();
		go.GetComponent<UISprite>().mainTexture = texture;
		return go;
	}

	/// <summary>
	/// Prints each active object in creation order with its local x and y and what its components
	/// hold. Then it prints the GUI labels of the last frame and the button lock.
	/// </summary>
	static void Show()
	{
		foreach(GameObject go in GameObject.all){
			if(!go.activeInHierarchy) continue;
			string s = go.name + " (" + go.transform.localPosition.x + ", " + go.transform.localPosition.y + ")";
			foreach(Component c in go.components){
				if(c is UISprite){
					UISprite sprite = (UISprite)c;
					s += " sprite " + sprite.spriteName + " alpha " + sprite.alpha.ToString("0.00");
					// The material is checked first, because reading mainTexture of a sprite
					// without one would throw.
					Texture2D texture = sprite.material == null ? null : sprite.mainTexture as Texture2D;
					if(texture != null){
						s += " middle row red/alpha";
						// The middle row is y = height / 2, row 8 for the 16x16 pictures, which
						// crosses the square.
						for(int x = 0; x < texture.width; x++){
							Color pixel = texture.GetPixel(x, texture.height / 2);
							s += " " + pixel.r.ToString("0.00") + "/" + pixel.a.ToString("0.00");
						}
					}
				}
				if(c is UILabel) s += " text \"" + ((UILabel)c).text + "\"";
				if(c is UISlider) s += " slider " + ((UISlider)c).value;
				if(c is AudioSource && ((AudioSource)c).isPlaying) s += " playing";
				if(c is ParticleSystem) s += " emission " + (((ParticleSystem)c).enableEmission ? "on" : "off");
				if(c is Collider) s += " collider " + (((Collider)c).enabled ? "on" : "off");
				if(c is Renderer) s += " queue " + ((Renderer)c).sharedMaterial.renderQueue + " sorting order " + ((Renderer)c).sortingOrder;
			}
			Console.WriteLine(s);
		}
		foreach(string label in GUI.labels) Console.WriteLine("GUI label: " + label);
		Console.WriteLine("buttons " + (BtnActController.GameButtonFlg ? "unlocked" : "locked"));
	}
}
