/*
 * When the player vehicle stays in this trigger with passengers aboard and its speed is under 4,
 * the stop switches to the action camera, opens the vehicle's doors, raises its mass, takes away
 * control and starts the drop coroutine. Each released passenger goes through Drop, which counts
 * them. Once the count equals stationPassanger, the gate button is shown five seconds later.
 * pickedUp makes the stop run only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropPassangers : MonoBehaviour {
	public GameObject RccCamera;
	public GameObject ActionCamera;
	public GameObject Player;
	RCC_CarControllerV3 controller;
	Animator doorAnim;
	public bool pickedUp;
	public int stationPassanger;
	public int PassangerDrop;
	public GameObject gateButton;
	public destroyy destoy;
	public GameObject last;
	// Use this for initialization
	void Start () {
		RccCamera = FindObjectOfType<RCC_Camera>().gameObject;
		ActionCamera = GameObject.Find("actionCamera");

	}
	public void Drop(){
		PassangerDrop++;

		if (stationPassanger==PassangerDrop)
		{
			Invoke("closeGate",5);
		}
	}

	public void closeGate(){
	

		gateButton.SetActive(true);

	}
	/// <summary>
	/// Caches the vehicle's controller and Animator, which OnTriggerStay uses, so the enter event
	/// has to come before the stay check.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player"){
			Player = col.gameObject;
			controller = Player.GetComponent<RCC_CarControllerV3> ();
			doorAnim = Player.GetComponent<Animator> ();
		}
	}
	void OnTriggerStay(Collider col){
		if (pickedUp)
			return;
		if (col.gameObject.tag == "Player"){
			destoy = FindObjectOfType<destroyy>();
			if (destoy.sittingPassanger.Count>0 && controller.speed<4){
				ActionCamera.GetComponent<Camera> ().enabled = true;
				ActionCamera.GetComponent<AudioListener> ().enabled = true;
				RccCamera.SetActive (false);
				doorAnim.SetBool ("doorOpen", true);
				doorAnim.SetBool ("doorClose", false);
				Player.GetComponent<Rigidbody> ().mass = 5000;
				Destroy (transform.GetComponent<Animator> ());
				
				controller.canControl = false;
				StartCoroutine (dropPassanger ());
				// Once set, later OnTriggerStay calls return at once, even while the coroutine is
				// still releasing passengers.
				pickedUp = true;
			}
		}
	}
	/// <summary>
	/// Releases one passenger every 2 seconds, taking the last seated one each time. A quota above
	/// the number seated is cut to it, so everyone gets off and the gate button still appears.
	/// </summary>
	IEnumerator dropPassanger(){
		// If stationPassanger is 0, the loop never runs, Drop is never called and the gate button
		// is not shown.
		stationPassanger = Mathf.Min (stationPassanger, destoy.sittingPassanger.Count);

		for (int i = 0; i < stationPassanger; i++) {

            // The list works as a stack, so the passenger who boarded last leaves first.
            last= destoy.sittingPassanger[destoy.sittingPassanger.Count-1];
		    last.transform.parent = null;
		    passangerController pController = last.GetComponent<passangerController>();
		    pController.enabled = true;
            pController.state = anim.walk;
            pController.walk = true;
		    pController.playAnimation ();
            destoy.sittingPassanger.Remove(last);
            Drop();
		    yield return new WaitForSeconds(2);
		}
	
	}
}
