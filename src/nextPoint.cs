/*
 * Waypoint trigger: when a collider with the configured tag enters, its passangerController is
 * fetched and moved on to the next waypoint.
 */
using UnityEngine;

public class nextPoint : MonoBehaviour {

    public int index;
    public passangerController pController;
    public string tag ;
	void Start () {
		
	}
	
	
	void Update () {
	}
    void OnTriggerEnter(Collider col){
        if (col.gameObject.tag == tag){
            Debug.Log("trigger with passanger");
            pController = col.gameObject.GetComponent<passangerController>();
            // Only a passenger heading to this index advances, so later or repeated entries change
            // nothing.
            if(pController.wayPointIndex == index){
            pController.wayPointIndex = pController.wayPointIndex + 1;
            }
        }
    }
}
