/*
 * Registers itself as mee on Awake and holds the store's buy buttons.
 */
using UnityEngine;
public class StoreScript : MonoBehaviour {
	public static StoreScript mee;
	public GUITexture[] BuyButtons;
	void Awake(){
		mee=this;
	}
}
