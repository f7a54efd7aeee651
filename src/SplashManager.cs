using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows the splash for 4 seconds, then opens the start menu.
/// </summary>
public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("startGame", 4);
	}

	void startGame(){
		SceneManager.LoadScene ("startMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
