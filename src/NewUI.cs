using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The header shown over the menus, with the saved coins.
/// </summary>
public class NewUI : MonoBehaviour {
	public static NewUI Instance;
	public GameObject Header;
	public Text CoinsText;
	void Awake(){
		Instance=this;
	}
	public void ShowHeader()
	{
		Header.SetActive(true);
		CoinsText.text=PlayerPrefs.GetInt("Coins").ToString();
	}
}
