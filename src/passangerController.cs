/*
 * Defines passenger names and animation states, and a controller that faces each passenger toward
 * its current waypoint and, while walk is set, moves it by direction times speed every physics
 * step. Waypoints are the children of a scene object found by whichWayPoint; trigger scripts
 * advance wayPointIndex.
 */
using UnityEngine;
public enum name
{
    human1,
    human2,
    human3,
    human4,
    human5,
    ManA,
    ManB,
    ManC,
    ManD,
    Girl,
    ManE,
    ManF,
    ManG,
    ManH,
    Girl2,
    ManI,
    ManJ,
    ManK,
    ManL,
    Girl3
}

public enum anim
{
    walk,
    idle,
    talk1,
    talk2,
    hit,
    happy,
    injured,
    seat,
    standUp,
    seatidle,
    seatStandUp
}
public class passangerController : MonoBehaviour {
    public bool walk;
    public Vector3 direction;
    public float speed;
    public Transform[] wayPoint;
    public int wayPointIndex = 0;
    public Transform lookTo;
    public GameObject wayPointParent;
    public string whichWayPoint;
    public name Name;
    public anim state;
    public Animator thisAnimator;
	// Use this for initialization
	void Start () {
		wayPointIndex = 0;
        // Animator states must be named exactly like the anim members, since the enum name is
        // played.
        thisAnimator.Play(state.ToString());
        wayPointParent = GameObject.Find(whichWayPoint);
        if(wayPointParent){
        var childCount = wayPointParent.transform.childCount;
			
			for(int  i = 0 ; i< childCount ; i++){
				// wayPoint must already hold at least childCount slots; children fill it in
				// hierarchy order.
				wayPoint[i] = wayPointParent.transform.GetChild(i);
			}
        }
	}
	public void playAnimation(){
        thisAnimator.Play(state.ToString());
    }
	// Update is called once per frame
	void FixedUpdate () {
        // wayPointIndex must stay below the wayPoint length here.
        transform.LookAt(wayPoint[wayPointIndex].position);
          lookTo = wayPoint[wayPointIndex];
		if(walk){
			transform.Translate(direction * speed);
		}
	}
}
