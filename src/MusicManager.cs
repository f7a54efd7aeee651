using UnityEngine;

/// <summary>
/// Music object kept alive across menu scenes. A duplicate from a reloaded scene destroys itself.
/// </summary>
public class MusicManager : MonoBehaviour {

	public static MusicManager instance;
	
	// Use this for initialization
	void Start () {
		if (!instance)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
		// Kept through build indices 0 to 3 and destroyed in later scenes, so gameplay music is
		// separate.
		if (Application.loadedLevel < 4) {
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}
}
