/*
 * Runs the first theme's level-select screen. Start scales every GUITexture to the current screen,
 * reads saved progress from the "UnlockTheme1" preference and calls CheckLocks, which draws the
 * lock overlays through LockAll and shows the page that holds the newest level. Each frame, Update
 * handles Escape and then Check handles mouse clicks. A click on an open level hands its scene
 * name to the loading scene after half a second. The private page index no links CheckLocks, the
 * arrow buttons and CheckLevelPosition, which all choose among the seven ShowPage methods.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class SelectLevel : MonoBehaviour {
	public static int LevelClicked = 1;
	public Text[] BuyPrices;
	public Text Ratetext;
	public GUITexture   unlockall,SkipLevel;
	public Texture locktex;

	public GameObject SelectedOBJ;
	public Texture[] NormalTex;
	public GUITexture BG,Back,loading,emptyboard,leftarrow,rightarrow,ls_title;
	public GUITexture[] T1Levels;
	/// <summary>
	/// The 1-based level last clicked. It is static, so it keeps its value after this component is
	/// gone, and LoadNextLevel builds the scene name from it.
	/// </summary>
	public static int levelnum;
	private Vector3 startPos;
	private int onceonly;
	public GameObject set1;
	public GameObject set2;
	public GameObject set3;
	public GameObject set4;
	public GameObject set5;
	public GameObject set6;
	public GameObject set7;
	public GUITexture[] allTextures;
	public static SelectLevel instance;
	#region Store
	public GUITexture LevelSelBg, SelectLevelImg;
	public GameObject StoreOffer, RateItObj, RateBtn, OfferImage;
	public GUITexture[] LevelsImages;
	public GameObject ContinueBtn;
	public GUIText[] AllLevelNumbers;
	public GUITexture LockImageForLevel;
	public GUITexture mgbtn;
	public GUITexture watchvideo50coins;
	#endregion
	/// <summary>
	/// These are the design resolution that all sizes below are measured in. GuiTextureSizer
	/// divides by them, so neither may be zero.
	/// </summary>
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 720;
	/// <summary>
	/// The current page, from 1 to 7. CheckLocks sets it from progress, and the arrows move it
	/// while keeping it in that range.
	/// </summary>
	int no;
	/// <summary>
	/// Scales a design-pixel size to the screen and sets the inset origin to 0,0. Width and height
	/// are scaled separately, so the aspect ratio follows the screen. Example: on a 1920x1080
	/// screen, Back's 113x113 becomes 1920*113/1280 by 1080*113/720, which is 169.5 by 169.5.
	/// </summary>
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0,
		                                     Screen.width * (textureWidth / buildTexPageWidth),
		                                     Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	void Awake(){
		// Awake runs before any Start, so other scripts can already reach this instance in their
		// own Start.
		instance=this;
	}
	void Start () {
		// The flag is set to 0 only when the key is missing, so a saved 1 from the rate button is
		// never reset.
		if(!PlayerPrefs.HasKey("IsClickedRate"))
		{
			PlayerPrefs.SetInt("IsClickedRate",0);
		}
		NewUI.Instance.ShowHeader();
		GameManager.isvideos = true;
		AudioListener.volume = 1;
		CheckRate ();
		// Every child texture is first scaled from its design inset; the named sizes below then set
		// their own, so no texture is scaled twice.
		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture> ();
		for (int i=0; i<allTextures.Length; i++)
		{			
			GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);			
		}
		GuiTextureSizer(BG, 1024, 512);
		GuiTextureSizer(loading, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(Back, 113, 113);
		GuiTextureSizer(ls_title, 318,44);
		GuiTextureSizer(mgbtn, 134,114);
		GuiTextureSizer(watchvideo50coins, 234,94);
		GuiTextureSizer(emptyboard, 1092, 584);
		GuiTextureSizer(leftarrow, 48, 54);
		GuiTextureSizer(rightarrow, 48, 54);
		GuiTextureSizer(unlockall, 218, 88);
		GuiTextureSizer(SkipLevel, 152, 52);
		GuiTextureSizer(LevelSelBg, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(SelectLevelImg,520 , 96);
		GuiTextureSizer(LockImageForLevel, 616, 344);
		LockImageForLevel.enabled = false;
		// The selection marker, each level tile and the tile's first child, which LockAll toggles
		// as the lock overlay, all share one tile size.
		GuiTextureSizer(SelectedOBJ.GetComponent<GUITexture>(),308,318);
		for (int i=0; i<T1Levels.Length; i++) {
			GuiTextureSizer(T1Levels[i],308,318);
			GuiTextureSizer(T1Levels[i].transform.GetChild(0).GetComponent<GUITexture>(),308,318);
		}
		for (int i= 0; i<LevelsImages.Length; i++) {
			GuiTextureSizer(LevelsImages[i], 704, 436);
		}
		
		// GetInt returns 0 when the key is missing, so a fresh install gets progress 1 and level 1
		// is open.
		if(PlayerPrefs.GetInt("UnlockTheme1")<=0)
		{
			PlayerPrefs.SetInt("UnlockTheme1",1);
		}
		levelnum=PlayerPrefs.GetInt("UnlockTheme1");
		// ClickedLevel holds the highest unlocked level until a tile click overwrites it.
		PlayerPrefs.SetInt("ClickedLevel",PlayerPrefs.GetInt("UnlockTheme1"));
		// This needs progress to be seeded first, because both the page choice and the locks read
		// "UnlockTheme1".
		CheckLocks ();
		#region Store
		StoreOffer.gameObject.SetActive(false);
		RateItObj.gameObject.SetActive(false);
		if(RateItObj.gameObject.activeInHierarchy)
		{
			StartCoroutine("PlayAnim");
			Invoke("PlayAnim3",1f);
		}
		if(StoreOffer.gameObject.activeInHierarchy)
		{
			StartCoroutine("PlayAnim1");
			Invoke("PlayAnim2",1f);
		}
		#endregion
	}

    public void setingsBtnpressed()
    {
        Application.LoadLevel("settingspage");
    }
    #region Store
	public void CheckRate()
	{
	}
	void Rateopen()
	{
		RateItObj.gameObject.SetActive(true);
	}
	/// <summary>
	/// After 0.2 s, shows the rate button and scales it in from three times its size over 0.5 s.
	/// The tween ends at 0.7 s, and Start schedules PlayAnim3 for 1 s, so the button's Animator is
	/// enabled only after the tween finishes.
	/// </summary>
	IEnumerator PlayAnim()
	{
		yield return new WaitForSeconds(0.2f);
		RateBtn.gameObject.SetActive(true);
		iTween.ScaleFrom(RateBtn.gameObject,iTween.Hash("x",3f,"y",3f,"time",0.5));
	}
	/// <summary>
	/// Follows the same timing as PlayAnim, but for the offer image. Start schedules PlayAnim2 for
	/// 1 s to enable its Animator after the tween.
	/// </summary>
	IEnumerator PlayAnim1()
	{
		yield return new WaitForSeconds(0.2f);
		OfferImage.gameObject.SetActive(true);
		iTween.ScaleFrom(OfferImage.gameObject,iTween.Hash("x",3f,"y",3f,"time",0.5));
	}
	void PlayAnim2()
	{
		OfferImage.gameObject.GetComponent<Animator>().enabled =true;
	}
	void PlayAnim3()
	{
		RateBtn.gameObject.GetComponent<Animator>().enabled=true;
	}
	/// <summary>
	/// Branches on the button name string. The checks are independent, and a name that matches none
	/// of them does nothing. The Buy branches only write to the log.
	/// </summary>
	public void StoreOfferFunction(string ClickedButton)
	{
		
		if(ClickedButton == "StoreClose")
		{
			Debug.Log("CloseTheStore");
			StoreOffer.gameObject.SetActive(false);
		}
		#region Checking BuyButton
		if(ClickedButton == "Buy2")
		{
			Debug.Log("Buy2");
		}
		if(ClickedButton == "Buy3")
		{
			Debug.Log("Buy3");
		}
		if(ClickedButton == "Buy4")
		{
			Debug.Log("Buy4");
		}
		if(ClickedButton == "Buy5")
		{
			Debug.Log("Buy5");
		}
		if(ClickedButton == "Buy6")
		{
			Debug.Log("Buy6");
		}
		#endregion
		if(ClickedButton =="RateBtn")
		{
			Debug.Log("RateIt");
			// Opens the store listing and stores 1 in IsClickedRate, the flag that Start seeds to
			// 0. The popup then closes.
			Application.OpenURL("market://details?id="+"com.example.app");
			PlayerPrefs.SetInt("IsClickedRate",1);
			RateItObj.gameObject.SetActive(false);
		}
		if(ClickedButton =="RateClose")
		{
			Debug.Log("RateClose");
			RateItObj.gameObject.SetActive(false);
		}
		
	}
	/// <summary>
	/// Groups progress into pages of three levels: 1-3 is page 1, 4-6 page 2, and so on up to 16-18
	/// on page 6, with anything above 18 on page 7. Example: progress 10 matches only 9 &lt; 10
	/// &lt;= 12, so no becomes 4 and ShowPage4 runs. The ranges do not overlap and cover every
	/// integer, so exactly one page is shown. Zero or negative values fall on page 1.
	/// </summary>
	public void CheckLocks()
	{
		LockAll ();
		if(PlayerPrefs.GetInt("UnlockTheme1")>=20)
		{
			unlockall.gameObject.SetActive(false);
			#region Store
			// The store's third buy button is hidden only when a store instance exists.
			if(StoreScript.mee)
			StoreScript.mee.BuyButtons[2].gameObject.SetActive(false);
			#endregion
		}
		if (PlayerPrefs.GetInt ("UnlockTheme1") <= 3) {
			no=1;
				ShowPage1();


				}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 3 && PlayerPrefs.GetInt ("UnlockTheme1") <= 6) {
			no=2;
			ShowPage2();
		}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 6 && PlayerPrefs.GetInt ("UnlockTheme1") <= 9) {
			no=3;
			ShowPage3();
		}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 9 && PlayerPrefs.GetInt ("UnlockTheme1") <= 12) {
			no=4;
			ShowPage4();
		}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 12 &&PlayerPrefs.GetInt ("UnlockTheme1") <= 15) {
			no=5;
			ShowPage5();
		}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 15 && PlayerPrefs.GetInt ("UnlockTheme1") <= 18) {
			no=6;
			ShowPage6();
				}
		if (PlayerPrefs.GetInt ("UnlockTheme1") > 18) {
			no=7;
			ShowPage7();
				}
	}
	/// <summary>
	/// Level index i is level i+1, so indices below the stored value are open and the rest locked.
	/// Example: progress 4 leaves indices 0-3 open and locks index 4 onward. Every level is set, so
	/// a level opened by a skip loses its lock overlay and shows its number.
	/// </summary>
	public void LockAll()
	{
		
		for(int i=0;i<AllLevelNumbers.Length;i++)
		{
			AllLevelNumbers[i].gameObject.SetActive(i<PlayerPrefs.GetInt("UnlockTheme1"));
		}
		for(int i=0;i<T1Levels.Length;i++)
		{
			T1Levels[i].transform.GetChild(0).gameObject.SetActive(i>=PlayerPrefs.GetInt("UnlockTheme1"));
			print("Lena");
		}
	}
	#endregion
	#region Controller
	// Update is called once per frame
	void Update () {
		// Escape closes the top popup first, the rate popup before the store offer. It leaves the
		// screen only when neither is open, and back runs 0.5 s later.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			if(RateItObj.gameObject.activeInHierarchy)
			{
				RateItObj.gameObject.SetActive(false);
			}
			else if(StoreOffer.gameObject.activeInHierarchy)
			{
				StoreOffer.gameObject.SetActive(false);
			}
			else
			{
				Invoke ("back", 0.5f);
			}
		}
		Check ();
	}
	/// <summary>
	/// Acts on a left-button press. Every button is tested separately, so two overlapping
	/// rectangles would both fire on one click. Each test also requires both popups to be closed,
	/// so an open popup blocks the controls under it.
	/// </summary>
	void Check()
	{	
		#region PC Buttons
		if (Input.GetMouseButtonDown(0)) 
		{
			// Checking active means that once CheckLocks hides unlockall at progress 20 or more,
			// clicks on that spot do nothing.
			if (unlockall.GetScreenRect().Contains(Input.mousePosition)&&unlockall.gameObject.active &&!StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) 
			{
				SoundController.Static.PlayClickSound();
				GirlGameConfigs.mee.BUY(1,true);
			}
			if (SkipLevel.GetScreenRect().Contains(Input.mousePosition)&&SkipLevel.gameObject.active &&!StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) 
			{
				SoundController.Static.PlayClickSound();
				Debug.Log("SkipTheLevel");
				// A skip raises progress by one, with no upper limit, and redraws through
				// CheckLocks. That call also moves the view to the page of the new level. Example:
				// progress 3 becomes 4, so level 4 unlocks and page 2 is shown.
				PlayerPrefs.SetInt("UnlockTheme1",PlayerPrefs.GetInt("UnlockTheme1")+1);
				CheckLocks();
			}
			if (Back.GetScreenRect().Contains(Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				// Lowers the volume before leaving the scene 0.5 s later, which gives the punch
				// animation time to play.
				AudioListener.volume = 0.3f;
				iTween.PunchScale (Back.gameObject, iTween.Hash ("x", -0.01, "y", -0.01));
				Invoke ("back", 0.5f);
			}
			if (watchvideo50coins.GetScreenRect().Contains(Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy)
			{
				SoundController.Static.PlayClickSound();
				iTween.PunchScale(watchvideo50coins.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.videoRewardCoins);
			print("u clicked on watch video to earn 50 coins btn");
			}
			
			#region LevelsClick
			for(int i=0;i<T1Levels.Length;i++)
			{
				if(T1Levels[i].GetScreenRect().Contains(Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy){
					SoundController.Static.PlayClickSound();
					AudioListener.volume = 0.3f;
					// Tile index i is level i+1. A level above saved progress only shows the lock
					// image and hides ContinueBtn. Otherwise the scene load follows 0.5 s later.
					levelnum=i+1;
					if((i+1)>PlayerPrefs.GetInt("UnlockTheme1"))
					{
						Debug.Log("More");
						LockImageForLevel.enabled=true;
						ContinueBtn.gameObject.SetActive(false);
					}
					else
					{
						Debug.Log("CanPlay");
						LockImageForLevel.enabled=false;
						Invoke("LoadNextLevel",0.5f);
					}
					print(levelnum);
					// ClickedLevel is saved even when the clicked level is locked.
					PlayerPrefs.SetInt("ClickedLevel",levelnum);
					#region Store
					// Only the preview for the clicked tile stays enabled. LevelsImages needs at
					// least as many entries as T1Levels, or indexing by i fails.
					for(int j=0;j<LevelsImages.Length;j++)
					{
						LevelsImages[j].enabled = false;
					}
					LevelsImages[i].enabled = true;
					#endregion
				}
			}
			#endregion
			if (leftarrow.GetScreenRect().Contains(Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				iTween.PunchScale(leftarrow.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				SoundController.Static.PlayClickSound();
				// Page 1 is the lower limit. The redraw waits 0.2 s so the punch animation starts
				// first.
				if (no>1)
				no--;
				Invoke("CheckLevelPosition",0.2f);
			}
			
			if (rightarrow.GetScreenRect().Contains(Input.mousePosition) && !StoreOffer.gameObject.activeInHierarchy && !RateItObj.gameObject.activeInHierarchy) {
				iTween.PunchScale(rightarrow.gameObject,iTween.Hash("x",-0.01,"y",-0.01));
				SoundController.Static.PlayClickSound();
				// Page 7 is the upper limit, matching the seven sets.
				if (no<7)
					no++;
				Invoke("CheckLevelPosition",0.2f);

			}
			
		}
		#endregion
	}
	/// <summary>
	/// Shows the page for no. A value outside 1-7 leaves the current placement unchanged.
	/// </summary>
	void CheckLevelPosition()
	{
		if(no==1)
		{ShowPage1();}
		if(no==2)
		{ShowPage2();}
		if(no==3)
		{ShowPage3();}
		if(no==4)
		{ShowPage4();}
		if(no==5)
		{ShowPage5();}
		if(no==6)
		{ShowPage6();}
		if(no==7)
		{ShowPage7();}
	}
	void LoadNextLevel()
	{
		// Stores the target scene name before switching to the loading scene. Example: levelnum 4
		// gives "Level4".
		LoadingGame.LevelToLoad = "Level" + levelnum.ToString ();
		Application.LoadLevel ("LoadingScene");
	}
	#endregion
	void back(){
		SoundController.Static.PlayClickSound();
		Application.LoadLevel("GunSelection");
	}
	/// <summary>
	/// Each ShowPage method puts one set at x 0.025 and moves the other six to x 10. The first page
	/// hides the left arrow and the last page hides the right one.
	/// </summary>
	void ShowPage1(){
		set1.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(false);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage2(){
		set2.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage3(){
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage4(){
		set4.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage5(){
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage6(){
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (0.025f, -0.17f, 0);
		set7.transform.position = new Vector3 (10f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(true);
	}
	void ShowPage7(){
		set4.transform.position = new Vector3 (10f, -0.17f, 0);
		set3.transform.position = new Vector3 (10f, -0.17f, 0);
		set1.transform.position = new Vector3 (10f, -0.17f, 0);
		set2.transform.position = new Vector3 (10f, -0.17f, 0);
		set5.transform.position = new Vector3 (10f, -0.17f, 0);
		set6.transform.position = new Vector3 (10f, -0.17f, 0);
		set7.transform.position = new Vector3 (0.025f, -0.17f, 0);
		leftarrow.gameObject.SetActive(true);
		rightarrow.gameObject.SetActive(false);
	}

	/// <summary>
	/// Fills each price label from a string preference keyed by the SKU at index i+7, showing "BUY"
	/// when nothing is saved. allSkus needs at least BuyPrices.Length+7 entries.
	/// </summary>
	void CheckStorePrices()
	{
		for(int i=0;i<BuyPrices.Length;i++)
		{
			BuyPrices[i].text = PlayerPrefs.GetString(InAppPurchaseManager.allSkus[i+7],"BUY");
		}
	}
}
