/*
 * Drop-route waypoint trigger that works like nextPoint, advancing a tagged passenger's
 * wayPointIndex by one.
 */
using UnityEngine;

public class nextPointForDrop : MonoBehaviour {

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
            // A passenger aiming at another index passes through without changing, so points must
            // be reached in order.
            if(pController.wayPointIndex == index){
            pController.wayPointIndex = pController.wayPointIndex + 1;
            }
        }
    }
}
