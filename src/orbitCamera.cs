/*
 * Moves a camera toward the bus selected by index.index, then orbits playerCar using Control Freak
 * 2 mouse axes. While move is true, each Update lerps toward and looks at that bus, snapping to
 * its position and rotation within one unit and clearing move; after that ORBIT runs every frame.
 * Orbit angles accumulate in orbitX and orbitY, and only the vertical one is clamped.
 */
using UnityEngine;
using ControlFreak2;

public class orbitCamera : MonoBehaviour {
	public bool useOrbitCameraMode;

	public Transform playerCar;

	public bool useSmoothOrbit;
	public bool useOnlyWhenHold;
	
	private float orbitX;
	private float orbitY;
	
	private float smoothedOrbitX;
	private float smoothedOrbitY;
	
	private Vector3 orbitPosition;
	private Quaternion orbitRotation;
	
	public float startTime;
	public float journeyLength;
	public float speed;
	public GameObject[] bus;
	
	public vehicleLockManager index;
	public float moveSpeed;
	
	public bool move;
	
	public float TPSDistance = 6;
	public float TPSHeight = 1.5f;
	public float minOrbitY = -20;
	public float maxOrbitY = 80;
	
	public float orbitXSpeed = 10;
	public float orbitYSpeed = 10;
	
	private float orgTimeScale = 1;

	void Start(){
		journeyLength = Vector3.Distance(transform.position, bus[index.index].transform.position);
		}
	void Update () {
        if(move == true){
		float distance = Vector3.Distance (transform.position, bus[index.index].transform.position);
		// Each frame covers a fraction of the remaining gap, slowing near the bus; moveSpeed 2 at
		// 0.02 s moves 4% of it.
		transform.position = Vector3.Lerp(transform.position, bus[index.index].transform.position, moveSpeed * Time.deltaTime);
        transform.LookAt(bus[index.index].transform);
        if(distance <1f){
		move = false;
        transform.position = bus[index.index].transform.position;
        transform.rotation = bus[index.index].transform.rotation;
        }
        }else if(move == false) {
        ORBIT();    
        }
	}
	
	void ORBIT()
	{
				// With useOnlyWhenHold set, input is ignored and the last angles are kept.
				if (!useOnlyWhenHold)
				{
					if (useSmoothOrbit)
					{
						smoothedOrbitX += CF2Input.GetAxis("Mouse X") * (orbitXSpeed * 10) * Time.deltaTime;
						smoothedOrbitY -= CF2Input.GetAxis("Mouse Y") * (orbitYSpeed * 10) * Time.deltaTime;
						
						// Clamping the target keeps the lerped angle from chasing past the limits.
						smoothedOrbitY = Mathf.Clamp(smoothedOrbitY, minOrbitY, maxOrbitY);
						
						orbitX = Mathf.Lerp(orbitX, smoothedOrbitX, Time.deltaTime * 10);
						orbitY = Mathf.Lerp(orbitY, smoothedOrbitY, Time.deltaTime * 10);
					}
					else
					{
						orbitX += CF2Input.GetAxis("Mouse X") * (orbitXSpeed * 10) * Time.deltaTime;
						orbitY -= CF2Input.GetAxis("Mouse Y") * (orbitYSpeed * 10) * Time.deltaTime;
					}
				}
				
				orbitY = Mathf.Clamp(orbitY, minOrbitY, maxOrbitY);
				
				orbitRotation = Quaternion.Euler(orbitY, orbitX, 0);
				// Places the camera TPSDistance behind playerCar along the rotated forward axis.
				orbitPosition = orbitRotation * new Vector3(0.0f, 0.0f, -TPSDistance) + playerCar.position;
				
				transform.rotation = orbitRotation; 
				transform.position = orbitPosition; 
	}
}
