// The scenes as ../shared/scenes.md lists them, built in code where Unity would load a scene file: objects,
// their scripts, and the public fields that a scene wires. Clips and materials are blank placeholders.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// SetActive comes after parenting, so the active-state change is judged against the parent's
	/// state.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true, params System.Type[] types)
	{
		GameObject o = new GameObject(name, types);
		if (parent)
			o.transform.parent = parent.transform;
		o.SetActive(active);
		return o;
	}

	static GameObject Ui(string name, GameObject parent, bool active = true) { return Obj(name, parent, active, typeof(RectTransform)); }

	static Text Label(string name, GameObject parent, bool active = true) { return Ui(name, parent, active).AddComponent<Text>(); }

	/// <summary>
	/// A placeholder asset: a new T with only its name set.
	/// </summary>
	static T Named<T>(string name) where T : Object, new()
	{
		T placeholder = new T();
		placeholder.name = name;
		return placeholder;
	}

	/// <summary>_Managers with a SoundManager (its clips named after their fields) and, for some scenes, an AdsManager.</summary>
	static SoundManager Managers(GameObject managers, eSceneState? ads)
	{
		SoundManager sound = managers.AddComponent<SoundManager>();
		sound.source = managers.AddComponent<AudioSource>();
		sound.source1 = managers.AddComponent<AudioSource>();
		sound.TextTypeSource = managers.AddComponent<AudioSource>();
		// Every public AudioClip field gets a placeholder named after it, so a new clip field
		// needs no change here.
		foreach (System.Reflection.FieldInfo f in typeof(SoundManager).GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(sound, Named<AudioClip>(f.Name));
		// A null state, as for controls and mode selection, adds no AdsManager.
		if (ads != null)
			managers.AddComponent<AdsManager>().currentSceneState = ads.Value;
		return sound;
	}

	static SoundManager Managers(eSceneState? ads = null) { return Managers(Obj("_Managers"), ads); }

	public static void MainMenu()
	{
		SoundManager sound = Managers(eSceneState.Main_Menu_Scene);
		GameObject menu = Obj("MainMenu");
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		script.sound1 = sound;
		script.led_on = Ui("LedOn", menu);
		script.led_on_exit = Ui("LedOnExit", menu);
		script.ExitDialoge = Ui("ExitDialog", menu, false);
		GameObject rate = Obj("RateUs");
		RateUsScript rateUs = rate.AddComponent<RateUsScript>();
		rateUs.rateusdialoge = Ui("RateUsDialog", rate);
		rateUs.sound = sound;
	}

	public static void VehicleSelection()
	{
		SoundManager sound = Managers(eSceneState.Vehicle_Selection_Scene);
		GameObject shop = Obj("PaintShop");
		PaintShopScript script = shop.AddComponent<PaintShopScript>();
		script.sound = sound;
		script.vehicles = Obj("Vehicles", shop);
		script.bus1 = Obj("Bus1", script.vehicles).AddComponent<MeshRenderer>();
		script.bus2 = Obj("Bus2", script.vehicles).AddComponent<MeshRenderer>();
		// Both doors are children of Bus2; door1's materials go glass, frame, door1 in that order.
		script.door1 = Obj("Door1", script.bus2.gameObject).AddComponent<MeshRenderer>();
		script.door1.materials = new[] { Named<Material>("glass"), Named<Material>("frame"), Named<Material>("door1") };
		script.door2 = Obj("Door2", script.bus2.gameObject).AddComponent<MeshRenderer>();
		script.vehicle1Materials = new[] { Named<Material>("bus1Skin0"), Named<Material>("bus1Skin1") };
		script.vehicle2Materials = new[] { Named<Material>("bus2Skin0"), Named<Material>("bus2Skin1") };
		script.TextureButtonArray = new GameObject[4];
		for (int i = 0; i < 4; i++)
			script.TextureButtonArray[i] = Ui("Skin" + i, shop);
		script.Lock = Ui("Lock", shop);
		script.buyBtn = Ui("BuyBtn", shop);
		script.not_enough_cash = Ui("NotEnoughCash", shop, false);
		script.cashText = Label("Cash", shop);
		script.buyText = Label("Price", shop);
		script.led_on = Ui("LedOn", shop);
		// One price per skin, as there are two materials per bus; the first skin of bus 1 costs 0.
		script.bus1Price = new[] { 0, 2000 };
		script.bus2Price = new[] { 3000, 5000 };
		GameObject camera = Obj("ShopCamera");
		// 5 units behind and 2 above the origin, orbiting the Vehicles object.
		camera.transform.position = new Vector3(0, 2, -5);
		camera.AddComponent<Camera>();
		camera.AddComponent<MouseOrbitImproved>().target = script.vehicles.transform;
	}

	public static void ControlsSelection()
	{
		SoundManager sound = Managers();
		GameObject screen = Obj("ControlsSelection");
		ControllSelection script = screen.AddComponent<ControllSelection>();
		script.sound = sound;
		script.led_on = Ui("LedOn", screen);
		script.loading = Ui("Loading", screen, false);
	}

	public static void ModeSelection()
	{
		SoundManager sound = Managers();
		GameObject screen = Obj("ModeSelection");
		ModeSelection script = screen.AddComponent<ModeSelection>();
		script.sound = sound;
		script.loading = Ui("Loading", screen, false);
	}

	public static void LevelSelection()
	{
		SoundManager sound = Managers(eSceneState.Level_Selection_Scene);
		GameObject screen = Obj("LevelSelection");
		LevelSelectionScriptNew script = screen.AddComponent<LevelSelectionScriptNew>();
		script.sound = sound;
		// Lock1-Lock10 and Glow1-Glow10 sit at index 0-9, all hidden at first.
		script.levelsLock = new GameObject[10];
		script.level_glow = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			script.levelsLock[i] = Ui("Lock" + (i + 1), screen, false);
			script.level_glow[i] = Ui("Glow" + (i + 1), screen, false);
		}
		script.loading = Ui("Loading", screen, false);
		script.warningText = Ui("Warning", screen, false);
		script.led_on = Ui("LedOn", screen);
		GameObject camera = Obj("Camera");
		camera.AddComponent<Camera>();
		script.listener = camera.AddComponent<AudioListener>();
	}
}
