/*
 * Runs a pickup stop. A trigger records the entering Player vehicle's controller and Animator, and
 * while that vehicle stays inside below speed 4 the stop swaps the RCC camera for the action
 * camera, opens the door, stops control and sets every passenger walking, once. gateControl counts
 * arrivals and shows gateButton when all are counted.
 */
using UnityEngine;

public class passangerManager : MonoBehaviour {

    	public GameObject[] allPassanger;
    
    public GameObject RccCamera;
    public GameObject ActionCamera;
    public GameObject additionCam;
    public GameObject Player;
    RCC_CarControllerV3 controller;
    Animator doorAnim;
    public bool pickedUp;
    public int stationPassanger;
    public int compareIndex;
    public GameObject gateButton;
    public destroyy destoy;
	void Start () {
       
        RccCamera = FindObjectOfType<RCC_Camera>().gameObject;
		ActionCamera = GameObject.Find("actionCamera");
        // stationPassanger is the total that gateControl counts toward.
        stationPassanger =  allPassanger.Length;
	}
	
	// Update is called once per frame
	void Update () {

	}
	void OnTriggerEnter(Collider col){
        if(col.gameObject.tag == "Player"){
            Player = col.gameObject;
            controller = Player.GetComponent<RCC_CarControllerV3>();
            doorAnim = Player.GetComponent<Animator>();
            
        }
    }
    
    public void gateControl(){
        compareIndex = compareIndex +1;
        // Equality fires once when the count reaches the total; three passengers need three calls.
        if(compareIndex == stationPassanger){
          gateButton.SetActive(true);
        }
    }
	void OnTriggerStay(Collider col){
        // pickedUp limits the pickup to the first qualifying frame.
        if(!pickedUp){
        if(col.gameObject.tag == "Player"){
            destoy = FindObjectOfType<destroyy>();
            destoy.pManager = this;
        // controller is set by OnTriggerEnter, which must have run for this Player first.
        if(controller.speed<4){
        ActionCamera.GetComponent<Camera>().enabled =  true;
        ActionCamera.GetComponent<AudioListener>().enabled =  true;
        // Camera index 7 also uses an additional camera, hidden here as well.
        if(RCC_Camera.cameraIndex == 7){
        RccCamera.SetActive(false);
        RccCamera.GetComponent<RCC_Camera>().additionCam.SetActive(false);
        }else{
        RccCamera.SetActive(false);    
        }
        doorAnim.SetBool("doorOpen", true);
        doorAnim.SetBool("doorClose", false);
		Player.GetComponent<Rigidbody>().mass = 5000;
        Destroy(this.transform.GetComponent<Animator>());
        controller.canControl = false;
        //if he picked up
        for(int i = 0; i<allPassanger.Length; i++){
          passangerController passenger = allPassanger[i].GetComponent<passangerController>();
          passenger.state = anim.walk;
          passenger.playAnimation();
         passenger.walk = true;  
        }
        
        pickedUp = true;
        
        }
    }
        }
    }
}
