// What each screen's scene holds, built as the engine would load it: objects, scripts and their public fields.
// Sizes are in design pixels and positions are fractions of the screen; textures are blank (no art).
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder adds its objects in the order shown, and some later steps rely on that order.
/// </summary>
public static class Scenes
{
	/// <summary>Builds the scene and answers its main script, or null for a scene this project doesn't hold.</summary>
	public static MonoBehaviour Build(string scene)
	{
		switch (scene)
		{
			case "SelectLevel": return SelectLevel();
			case "SelectLevel1": return Portrait<SelectLevel1>();
			case "SelectLevel2": return Portrait<SelectLevel2>();
			// The loading scene holds only LoadingGame, whose Start loads whatever
			// LoadingGame.LevelToLoad names.
			case "LoadingScene": return new GameObject("LoadingGame").AddComponent<LoadingGame>();
		}
		// Program and Run end on null, so any scene name not listed here stops the run.
		return null;
	}

	/// <summary>
	/// Transform.position adds parent positions, so x and y are offsets from the parent, as screen
	/// fractions.
	/// </summary>
	static GameObject Child(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GUITexture Tex(string name, GameObject parent, float x, float y, float width, float height, bool enabled = true)
	{
		GUITexture t = Child(name, parent, x, y).AddComponent<GUITexture>();
		// The inset starts at 0,0, so the screen rectangle is the position times the screen plus
		// this size. Back at 0.01,0.82 on 1280x720 lands at 12.8,590.4, size 113x113.
		t.pixelInset = new Rect(0, 0, width, height);
		// The blank texture has no name, so Program prints nothing after the size.
		t.texture = new Texture();
		t.enabled = enabled;
		return t;
	}

	static SelectLevel SelectLevel()
	{
		// Because AddComponent runs Awake at once, NewUI.Instance, SoundController.Static,
		// GirlGameConfigs.mee and StoreScript.mee are all set before the SelectLevel script is
		// added below.
		NewUI ui = new GameObject("NewUI").AddComponent<NewUI>();
		ui.Header = Tex("Header", ui.gameObject, 0.62f, 0.9f, 300, 60).gameObject;
		// The header starts hidden, and the fresh-install test expects it active after the first
		// frame.
		ui.Header.SetActive(false);
		// As a child of the header, the coins text is hidden and shown with it.
		ui.CoinsText = Child("Coins", ui.Header, 0.05f, 0.02f).AddComponent<Text>();
		SoundController sound = new GameObject("SoundController").AddComponent<SoundController>();
		sound.ClickSound = Child("ClickSound", sound.gameObject, 0, 0).AddComponent<AudioSource>();
		new GameObject("GirlGameConfigs").AddComponent<GirlGameConfigs>();
		StoreScript store = new GameObject("StoreScript").AddComponent<StoreScript>();
		store.BuyButtons = new GUITexture[6];
		for (int i = 0; i < 6; i++)
			store.BuyButtons[i] = Tex("Buy" + (i + 1), store.gameObject, 10, 0.15f * i, 200, 80);

		GameObject root = new GameObject("SelectLevel");
		SelectLevel s = root.AddComponent<SelectLevel>();
		s.LevelSelBg = Tex("LevelSelBg", root, 0, 0, 1280, 720);
		s.BG = Tex("BG", root, 0.1f, 0.14f, 1024, 512);
		s.emptyboard = Tex("emptyboard", root, 0.07f, 0.09f, 1092, 584);
		s.ls_title = Tex("ls_title", root, 0.38f, 0.88f, 318, 44);
		s.SelectLevelImg = Tex("SelectLevelImg", root, 0.3f, 0.75f, 520, 96);
		s.Back = Tex("Back", root, 0.01f, 0.82f, 113, 113);
		s.mgbtn = Tex("mgbtn", root, 0.88f, 0.82f, 134, 114);
		s.leftarrow = Tex("leftarrow", root, 0.01f, 0.45f, 48, 54);
		s.rightarrow = Tex("rightarrow", root, 0.95f, 0.45f, 48, 54);
		s.watchvideo50coins = Tex("watchvideo50coins", root, 0.3f, 0.03f, 234, 94);
		s.unlockall = Tex("unlockall", root, 0.6f, 0.03f, 218, 88);
		s.SkipLevel = Tex("SkipLevel", root, 0.82f, 0.03f, 152, 52);
		s.ContinueBtn = Tex("ContinueBtn", root, 0.8f, 0.13f, 150, 60).gameObject;
		// SelectedOBJ and the loading texture start disabled.
		s.SelectedOBJ = Tex("SelectedOBJ", root, 0, 0, 308, 318, false).gameObject;
		s.loading = Tex("loading", root, 0, 0, 1280, 720, false);
		GameObject[] sets = new GameObject[7];
		for (int p = 0; p < 7; p++)
			sets[p] = Child("set" + (p + 1), root, 10, -0.17f);
		s.set1 = sets[0]; s.set2 = sets[1]; s.set3 = sets[2]; s.set4 = sets[3];
		s.set5 = sets[4]; s.set6 = sets[5]; s.set7 = sets[6];
		s.T1Levels = new GUITexture[20];
		s.AllLevelNumbers = new GUIText[20];
		s.LevelsImages = new GUITexture[20];
		for (int i = 0; i < 20; i++)
		{
			// Three levels go on each page: i / 3 picks the page and i % 3 the column at x = 0.05,
			// 0.36 or 0.67. Level 5 (i = 4) lands on set2 at x = 0.36, and levels 19 and 20 share
			// set7.
			GUITexture level = s.T1Levels[i] = Tex("Level" + (i + 1), sets[i / 3], 0.05f + 0.31f * (i % 3), 0.45f, 308, 318);
			// The lock overlay is added before the number, so it is child 0, which the tests'
			// Locked helper reads.
			Tex("Lock" + (i + 1), level.gameObject, 0, 0, 308, 318).gameObject.SetActive(false);
			s.AllLevelNumbers[i] = Child("Number" + (i + 1), level.gameObject, 0.1f, 0.05f).AddComponent<GUIText>();
			s.AllLevelNumbers[i].text = (i + 1).ToString();
			// The level previews hang on the root, not on a page, so they stay put when pages
			// move.
			s.LevelsImages[i] = Tex("LevelImage" + (i + 1), root, 0.225f, 0.2f, 704, 436, false);
		}
		s.LockImageForLevel = Tex("LockImageForLevel", root, 0.26f, 0.25f, 616, 344);
		s.StoreOffer = Tex("StoreOffer", root, 0.19f, 0.15f, 800, 500).gameObject;
		s.OfferImage = Tex("OfferImage", s.StoreOffer, 0.1f, 0.2f, 400, 300).gameObject;
		s.OfferImage.AddComponent<Animator>();
		// The store offer and, below, the rate popup start hidden.
		s.StoreOffer.SetActive(false);
		s.RateItObj = Tex("RateItObj", root, 0.25f, 0.2f, 640, 400).gameObject;
		s.RateBtn = Tex("RateBtn", s.RateItObj, 0.1f, 0.1f, 200, 80).gameObject;
		s.RateBtn.AddComponent<Animator>();
		s.RateItObj.SetActive(false);
		return s;
	}

	/// <summary>SelectLevel1 and SelectLevel2 share one 800x1280 layout: ten level buttons in two rows.</summary>
	static T Portrait<T>() where T : MonoBehaviour, new()
	{
		GameObject root = new GameObject(typeof(T).Name);
		T screen = root.AddComponent<T>();
		// The two portrait scripts share no type here, so their fields are set by name at run
		// time. A field one of them lacks throws a RuntimeBinderException.
		dynamic s = screen;
		s.BG = Tex("BG", root, 0, 0, 800, 1280);
		s.Back = Tex("Back", root, 0.3f, 0.02f, 300, 95);
		s.loading = Tex("loading", root, 0, 0, 800, 1280, false);
		GUITexture[] levels = new GUITexture[10];
		for (int i = 0; i < 10; i++)
			levels[i] = Tex("Button" + (i + 1), root, 0.08f + 0.18f * (i % 5), 0.6f - 0.12f * (i / 5), 97, 89);
		s.T1Levels = levels;
		// The tests compare button textures with this object by reference.
		s.locktex = new Texture { name = "lock" };
		return screen;
	}
}
