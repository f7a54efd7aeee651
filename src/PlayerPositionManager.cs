/*
 * Prepares the level scene for the static currentLevel. Only the level item at that index is kept,
 * and the others are destroyed. The first child of playerHolder is moved to the matching spawn
 * point, and blockOut covers the scene until that move is done.
 */
using UnityEngine;


public class PlayerPositionManager : MonoBehaviour {

	public GameManager mGameManager;

	public  GameObject[] playerPositions;
	public GameObject[] levelItems;
	public  GameObject playerHolder;
	public GameObject blockOut;

	public static int currentLevel;

	void Awake(){
		blockOut.SetActive (true);
	}

	void Start(){
		showHideLevelItems (currentLevel);

		// Invoke counts scaled time, so while Time.timeScale is 0 the placement and removal of
		// blockOut wait.
		Invoke ("playerPosition", 0.2f);
	}

	void playerPosition(){
		setPlayerPosition (currentLevel);
		blockOut.SetActive (false);
	}

	void showHideLevelItems(int num){
		for (int i = 0; i < levelItems.Length; i++) {
			if (i == num) {
				levelItems [i].SetActive (true);
			} else {
				// These are destroyed rather than deactivated, so other levels' items cannot be
				// reactivated later in this scene.
				Destroy (levelItems [i]);
			}
		}
	}


	void setPlayerPosition(int num){
		for (int i = 0; i < playerPositions.Length; i++) {
			if (i == num) {
				playerHolder.transform.GetChild(0).position = playerPositions [i].transform.position;
				playerHolder.transform.GetChild(0).rotation = playerPositions [i].transform.rotation;
			} else {
				playerPositions [i].SetActive (false);
			}
		}
	}		

}
