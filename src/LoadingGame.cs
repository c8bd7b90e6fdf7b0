using UnityEngine;
/// <summary>
/// The loading scene's script: loads the level scene that the level screen named.
/// </summary>
public class LoadingGame : MonoBehaviour {
	public static string LevelToLoad;
	void Start () {
		Application.LoadLevel(LevelToLoad);
	}
}
