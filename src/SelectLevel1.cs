/*
 * Runs another theme's level-select screen, laid out for a portrait design size of 800x1280. Start
 * scales the textures, raises "UnlockTheme2" to at least 8, and puts the lock texture on every
 * tile at or beyond that progress. A click on a tile without the lock texture loads that level's
 * scene directly after 0.5 s. Back returns to theme selection.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectLevel1 : MonoBehaviour {
	public static int LevelClicked = 1;

	public Texture locktex;
	public GUITexture  BG,Back,loading;
	public GUITexture[] T1Levels;
	public static int levelnum;
	
	public GUITexture[] allTextures;
	private float buildTexPageWidth = 800;
	private float buildTexPageHeight =1280 ;
	void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
	{
		guitextureName.pixelInset = new Rect(0, 0,
		                                     Screen.width * (textureWidth / buildTexPageWidth),
		                                     Screen.height * (textureHeight / buildTexPageHeight));
		
	}
	void Start () {
		
		allTextures = gameObject.transform.GetComponentsInChildren<GUITexture> ();
		
		for (int i=0; i<allTextures.Length; i++)
		{			
			GuiTextureSizer(allTextures[i], allTextures[i].pixelInset.width,allTextures[i].pixelInset.height);			
		}
		
		GuiTextureSizer(BG, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(loading, buildTexPageWidth, buildTexPageHeight);
		GuiTextureSizer(Back, 300, 95);
		for (int i=0; i<T1Levels.Length; i++) {
			GuiTextureSizer(T1Levels[i], 97, 89);
		}
		
		if(PlayerPrefs.GetInt("UnlockTheme2")<=0)
		{
			PlayerPrefs.SetInt("UnlockTheme2",1);
		}
		
		// Raised to 8 before the locks are drawn, so levels 1-8 of this theme always open; progress
		// saved past 8 is kept.
		if(PlayerPrefs.GetInt("UnlockTheme2")<8)
		PlayerPrefs.SetInt ("UnlockTheme2", 8);
		LockAll ();
	}
	void LockAll()
	{
		
		// Tile index i is locked when i is at least the progress value. Example: with progress 8
		// and 12 tiles, indices 8-11 get locktex. Update treats this same texture as the locked
		// state.
		for(int i=PlayerPrefs.GetInt("UnlockTheme2");i<T1Levels.Length;i++)
		{
			T1Levels[i].texture = locktex;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			if (Back.GetScreenRect().Contains(Input.mousePosition)) {
				Application.LoadLevel ("ThemeSelection");
				}
			for (int i=0; i<T1Levels.Length; i++) {
				if (T1Levels [i].GetScreenRect ().Contains (Input.mousePosition) && T1Levels [i].texture != locktex) {
					// Tiles are offset by 8, so index 0 opens Level9 and index 3 opens Level12.
					levelnum = (i + 1)+8;
					print (levelnum);
					loading.enabled = true;
					Invoke ("LoadNextLevel", 0.5f);
					
				}
			}
			
		}
	}
	
	void LoadNextLevel()
	{
		Application.LoadLevel ("Level" + levelnum.ToString ());
	}
}
