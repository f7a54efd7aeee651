/*
 * Sets up the level with the truck chosen on the selection screen. The static SELECTED_TRUCK picks
 * one of p1 to p5 by position (0 to 4). That truck is activated and given to the car camera, the
 * minimap and findGate, and the other four are destroyed. SELECTED_TRUCK keeps its value across
 * scene loads and starts at 0, so the first truck is used if nothing set it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;

public class TruckSwitchManager : MonoBehaviour {

	/// <summary>
	/// Written by vehicleLockManager.playGame before the level loads.
	/// </summary>
	public static int SELECTED_TRUCK = 0;
    public GameObject CarCam;
    public MapCanvasController miniMap;
    public findGateClose findGate;

    /// <summary>
    /// p1 to p5 correspond to truck indexes 0 to 4.
    /// </summary>
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject p5;

    void Awake()
    {
    }

    void Start()
    {
       // The camera object is activated only after its playerCar target has been assigned by the
       // chosen branch.
       switchManager(SELECTED_TRUCK);
       CarCam.SetActive(true);
    }
	
	/// <summary>
	/// truckIndex runs from 0 to 4. Any other value activates no truck and leaves the camera target
	/// unset.
	/// </summary>
	public void switchManager(int truckIndex){

        switch (truckIndex)
        {
            case 0:
                nowInP1();
                break;
            case 1:
                nowInP2();
                break;
            case 2:
                nowInP3();
                break;
            case 3:
                nowInP4();
                break;
            case 4:
                nowInP5();
                break;
            default:
                break;
        }
	}
		

    /// <summary>
    /// Activates the kept truck and points the camera, minimap and findGate at it, reading
    /// findGate's gateClose component from that truck. The others are destroyed, not just hidden,
    /// so a later switchManager call cannot bring them back. The other nowInP methods follow the
    /// same steps for their own truck.
    /// </summary>
    void nowInP1()
    {
        p1.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().playerCar = p1.transform;
        miniMap.playerTransform = p1.transform;
        findGate.mGateClose = p1.GetComponent<gateClose>();
        Destroy(p2);
        Destroy(p3);
        Destroy(p4);
        Destroy(p5);
    }

    void nowInP2()
    {
        p2.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().playerCar = p2.transform;
        miniMap.playerTransform = p2.transform;
        findGate.mGateClose = p2.GetComponent<gateClose>();
        Destroy(p1);
        Destroy(p3);
        Destroy(p4);
        Destroy(p5);
    }

    void nowInP3()
    {
        p3.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().playerCar = p3.transform;
        miniMap.playerTransform = p3.transform;
        findGate.mGateClose = p3.GetComponent<gateClose>();
        Destroy(p1);
        Destroy(p2);
        Destroy(p4);
        Destroy(p5);
    }

    void nowInP4()
    {
        p4.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().playerCar = p4.transform;
        miniMap.playerTransform = p4.transform;
        findGate.mGateClose = p4.GetComponent<gateClose>();
        Destroy(p1);
        Destroy(p2);
        Destroy(p3);
        Destroy(p5);
    }

    void nowInP5()
    {
        p5.SetActive(true);
        CarCam.GetComponent<RCC_Camera>().playerCar = p5.transform;
        miniMap.playerTransform = p5.transform;
        findGate.mGateClose = p5.GetComponent<gateClose>();
        Destroy(p1);
        Destroy(p2);
        Destroy(p3);
        Destroy(p4);
    }

    //this is the controlles option settings
    public void useStreeingNow()
    {
    }

    public void useBTNnow()
    {
    }

    public void useTiltNow()
    {
    }
}
