using UnityEngine;
	/// <summary>
	/// Closes the doors, hands control back, then after 2 seconds restores the driving camera and
	/// shows the next destination.
	/// </summary>
	public class gateClose : MonoBehaviour {
	public RCC_CarControllerV3 RccController;
	public Animator thisAnimator;
	public GameObject rccCamera;
	public GameObject actionCamera;
	public GameObject allDestination;
	public int desNumber;
	public float myMass;
	// Use this for initialization
	void Start () {
		rccCamera.SetActive (true);
		myMass = transform.GetComponent<Rigidbody> ().mass;
		actionCamera = GameObject.Find("actionCamera");

	}

	// Update is called once per frame
	void Update () {
		if (allDestination == null) {
			
		allDestination = GameObject.Find ("allDestination");
		}
	}

	public void GateClose(){
		
		transform.GetComponent<Rigidbody> ().mass = myMass;
		RccController.canControl = true;
		thisAnimator.SetBool ("doorOpen", false);
		thisAnimator.SetBool ("doorClose", true);
		Invoke ("cameraOn",2);
		}
	public void cameraOn(){
		// Camera index 7 also needs the extra camera switched on.
		if (RCC_Camera.cameraIndex == 7) {
			rccCamera.SetActive (true);
			rccCamera.GetComponent<RCC_Camera>().additionCam.SetActive(true);
		} else {
			rccCamera.SetActive (true);
		}

		actionCamera.GetComponent<Camera> ().enabled = false;
		actionCamera.GetComponent<AudioListener> ().enabled = false;
		// desNumber stops at the last destination, so GetChild stays in range.
		if (desNumber<allDestination.transform.childCount-1) {
			desNumber++;
		}
		GameObject nextDes = allDestination.transform.GetChild (desNumber).gameObject;
		nextDes.SetActive (true);
		// Removes the map marker from the destination just reached; at the last one, desNumber
		// stays, so this is the previous one's marker, already removed.
		Destroy(allDestination.transform.GetChild(desNumber-1).GetComponent<MapMarker>());
		}
}
