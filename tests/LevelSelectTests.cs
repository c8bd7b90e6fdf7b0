using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads a scene through the example's builders and runs the engine stand-in's frames.</summary>
public class LevelSelectTests
{
	/// <summary>
	/// Debug.Log writes to the console, so redirecting the console here lets tests look for lines
	/// such as "plays ClickSound" or an OpenURL call.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public LevelSelectTests()
	{
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		AppStoreBilling.Paid = false;
		// Starting from null lets a test assert that no scene load was asked for.
		Application.loadedLevelName = null;
		Screen.width = 1280;
		Screen.height = 720;
		Console.SetOut(log);
	}

	static SelectLevel Open(int progress = 0)
	{
		// With progress 0 the key stays absent; the fresh-install test then expects it to read 1.
		if (progress > 0) PlayerPrefs.SetInt("UnlockTheme1", progress);
		Scenes.Build("SelectLevel");
		// One frame runs Start on every script.
		Engine.Frame();
		return SelectLevel.instance;
	}
	static void Run(float seconds)
	{
		// The frame count is seconds / 0.05, rounded so that float error cannot drop a frame: 0.25
		// s gives 5 frames and the default tap gives 1.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++) Engine.Frame();
	}
	static void Tap(GUITexture t, float seconds = 0.05f)
	{
		Rect r = t.GetScreenRect();
		// The press is cleared at the end of the next frame, so it is handled at most once however
		// long Run goes on.
		Engine.Click(r.x + r.width / 2, r.y + r.height / 2);
		Run(seconds);
	}
	static void Escape()
	{
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
	}
	/// <summary>
	/// Child 0 is the lock overlay that Scenes adds to each level.
	/// </summary>
	static bool Locked(SelectLevel s, int level) { return s.T1Levels[level - 1].transform.GetChild(0).gameObject.activeInHierarchy; }
	static int Page(SelectLevel s)
	{
		GameObject[] sets = { s.set1, s.set2, s.set3, s.set4, s.set5, s.set6, s.set7 };
		// FindIndex gives -1 when no page is on screen, so Page then answers 0.
		return Array.FindIndex(sets, set => set.transform.position.x < 1) + 1;
	}

	[Fact]
	public void AFreshInstallOpensPageOneWithOnlyLevelOneOpen()
	{
		SelectLevel s = Open();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.Equal(1, PlayerPrefs.GetInt("ClickedLevel"));
		Assert.False(Locked(s, 1));
		Assert.True(Locked(s, 2) && Locked(s, 20));
		Assert.True(s.AllLevelNumbers[0].gameObject.activeInHierarchy);
		Assert.False(s.AllLevelNumbers[1].gameObject.activeInHierarchy);
		Assert.Equal(1, Page(s));
		Assert.False(s.leftarrow.gameObject.activeInHierarchy);
		Assert.True(s.unlockall.gameObject.activeInHierarchy);
		Assert.False(s.StoreOffer.activeInHierarchy || s.RateItObj.activeInHierarchy);
		Assert.True(NewUI.Instance.Header.activeInHierarchy);
	}

	[Theory]
	[InlineData(4, 2)]
	[InlineData(19, 7)]
	public void TheScreenOpensOnThePageHoldingTheProgress(int progress, int page)
	{
		// Each page holds three levels, so progress 4 is on page (4 − 1) / 3 + 1 = 2 and progress
		// 19 on page 7.
		Assert.Equal(page, Page(Open(progress)));
	}

	[Fact]
	public void FromProgressTwentyUnlockAllAndItsStoreButtonAreHidden()
	{
		SelectLevel s = Open(20);
		Assert.False(s.unlockall.gameObject.activeInHierarchy);
		Assert.False(StoreScript.mee.BuyButtons[2].gameObject.activeInHierarchy);
		Assert.False(s.rightarrow.gameObject.activeInHierarchy);
	}

	[Theory]
	[InlineData("SelectLevel", 1920, 1080)]
	[InlineData("SelectLevel1", 1080, 1920)]
	[InlineData("SelectLevel2", 1080, 1920)]
	public void FullScreenTexturesFitScreensOtherThanTheDesignPage(string scene, int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
		dynamic s = Scenes.Build(scene);
		Engine.Frame();
		Rect r = s.loading.pixelInset;
		// The loading texture is built at design size, and the test expects its inset to match the
		// real screen, rounded to whole pixels.
		Assert.Equal(width + "x" + height, $"{r.width:0}x{r.height:0}");
	}

	[Fact]
	public void TappingAnOpenLevelLoadsItThroughTheLoadingScene()
	{
		SelectLevel s = Open(2);
		// T1Levels[1] is level 2, which progress 2 leaves open.
		Tap(s.T1Levels[1]);
		Assert.Contains("plays ClickSound", log.ToString());
		Assert.True(s.LevelsImages[1].enabled);
		Assert.Equal(2, PlayerPrefs.GetInt("ClickedLevel"));
		// The test expects the load within half a second (10 frames) of the tap.
		Run(0.5f);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Engine.Clear();
		// LevelToLoad is static, so it survives Clear and the loading scene can load the chosen
		// level.
		Scenes.Build("LoadingScene");
		Engine.Frame();
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void TappingALockedLevelShowsTheLockImageAndLoadsNothing()
	{
		SelectLevel s = Open();
		// The tap is followed by a second of frames, giving any load time to happen.
		Tap(s.T1Levels[2], 1);
		Assert.True(s.LockImageForLevel.enabled);
		Assert.False(s.ContinueBtn.activeInHierarchy);
		Assert.Null(Application.loadedLevelName);
	}

	[Fact]
	public void ArrowsMoveThroughPagesOneToSeven()
	{
		SelectLevel s = Open();
		// A left press on page 1 should keep page 1, and seven right presses should stop at page
		// 7.
		Tap(s.leftarrow, 0.25f);
		Assert.Equal(1, Page(s));
		for (int i = 0; i < 7; i++) Tap(s.rightarrow, 0.25f);
		Assert.Equal(7, Page(s));
		Assert.True(s.leftarrow.gameObject.activeInHierarchy);
		Tap(s.leftarrow, 0.25f);
		Assert.Equal(6, Page(s));
	}

	[Fact]
	public void SkipOpensTheNextLevelAndRedraws()
	{
		SelectLevel s = Open(3);
		Tap(s.SkipLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.False(Locked(s, 4));
		Assert.True(s.AllLevelNumbers[3].gameObject.activeInHierarchy);
		Assert.True(Locked(s, 5));
		Assert.Equal(2, Page(s));
	}

	[Fact]
	public void APressInTheFirstFrameIsHandledOnce()
	{
		PlayerPrefs.SetInt("UnlockTheme1", 3);
		// No frame runs before the tap, so Start and the press fall in the same frame; the test
		// expects exactly one skip, from 3 to 4.
		SelectLevel s = (SelectLevel)Scenes.Build("SelectLevel");
		Tap(s.SkipLevel);
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockTheme1"));
	}

	[Fact]
	public void UnlockAllOpensEveryLevelOnlyWhenPaid()
	{
		SelectLevel s = Open();
		Tap(s.unlockall);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.True(s.unlockall.gameObject.activeInHierarchy);
		// The billing stub answers Purchase with this flag.
		AppStoreBilling.Paid = true;
		Tap(s.unlockall);
		Assert.Equal(20, PlayerPrefs.GetInt("UnlockTheme1"));
		Assert.False(Locked(s, 2) || Locked(s, 20));
		Assert.False(s.unlockall.gameObject.activeInHierarchy);
	}

	[Fact]
	public void AWatchedVideoPaysFiftyCoinsThatTheHeaderShows()
	{
		PlayerPrefs.SetInt("Coins", 30);
		// The test saves 30 coins beforehand and expects 30 + 50 = 80.
		Tap(Open().watchvideo50coins);
		Assert.Equal(80, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("80", NewUI.Instance.CoinsText.text);
	}

	[Fact]
	public void BackLeavesForGunSelectionAfterHalfASecond()
	{
		SelectLevel s = Open();
		// 0.4 s is 8 frames, too early for the expected load; 0.2 s more brings the total to 0.6
		// s.
		Tap(s.Back, 0.4f);
		Assert.Null(Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeClosesTheRatePopupThenTheStoreThenGoesBack()
	{
		SelectLevel s = Open(3);
		s.RateItObj.SetActive(true);
		s.StoreOffer.SetActive(true);
		// With both popups shown, the test expects the skip tap to change nothing.
		Tap(s.SkipLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockTheme1"));
		Escape();
		Assert.False(s.RateItObj.activeInHierarchy);
		Assert.True(s.StoreOffer.activeInHierarchy);
		Escape();
		Assert.False(s.StoreOffer.activeInHierarchy);
		Assert.Null(Application.loadedLevelName);
		Escape();
		Run(0.5f);
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	[Fact]
	public void PopupButtonsRateCloseAndLog()
	{
		SelectLevel s = Open();
		s.RateItObj.SetActive(true);
		s.StoreOfferFunction("RateBtn");
		// The OpenURL stub only logs, so the link is checked in the captured output.
		Assert.Contains("OpenURL market://details?id=com.example.app", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("IsClickedRate"));
		Assert.False(s.RateItObj.activeInHierarchy);
		s.RateItObj.SetActive(true);
		s.StoreOfferFunction("RateClose");
		Assert.False(s.RateItObj.activeInHierarchy);
		s.StoreOffer.SetActive(true);
		s.StoreOfferFunction("StoreClose");
		Assert.False(s.StoreOffer.activeInHierarchy);
		s.StoreOfferFunction("Buy4");
		Assert.Contains("Buy4", log.ToString());
	}

	[Fact]
	public void TheSettingsButtonLoadsTheSettingsPage()
	{
		Open().setingsBtnpressed();
		Assert.Equal("settingspage", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("SelectLevel1", "Level9", "UnlockTheme2")]
	[InlineData("SelectLevel2", "Level17", "UnlockTheme3")]
	public void PortraitScreensOpenEightLevelsAndLoadTheTappedOne(string scene, string first, string progress)
	{
		Screen.width = 800;
		Screen.height = 1280;
		dynamic s = Scenes.Build(scene);
		Engine.Frame();
		GUITexture[] levels = s.T1Levels;
		Texture lockTexture = s.locktex;
		// With no saved progress, the test expects buttons 1 to 8 open and button 9 (index 8) to
		// show the lock texture.
		Assert.Same(lockTexture, levels[8].texture);
		Assert.NotSame(lockTexture, levels[7].texture);
		// Button 10 is locked, so a second of frames must load nothing.
		Tap(levels[9], 1);
		Assert.Null(Application.loadedLevelName);
		Tap(levels[0]);
		Assert.True(((GUITexture)s.loading).enabled);
		Run(0.5f);
		Assert.Equal(first, Application.loadedLevelName);
		Tap(s.Back);
		Assert.Equal("ThemeSelection", Application.loadedLevelName);
		// Progress saved past eight is kept and opens its levels.
		Engine.Clear();
		// Clear drops objects and timers but not PlayerPrefs, so the rebuilt screen reads this
		// progress.
		PlayerPrefs.SetInt(progress, 10);
		s = Scenes.Build(scene);
		Engine.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt(progress));
		Assert.NotSame(s.locktex, s.T1Levels[9].texture);
	}
}
