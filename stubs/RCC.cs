// Stand-in for the bought car controller package: RCC_CarControllerV3, RCC_Camera and
// RCC_Settings with only the members that the scripts call. It drives nothing; the truck is moved
// by the host, and the controller works out its speed from that.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {

	/// <summary>
	/// km/h, from how far the truck moved during the last physics step.
	/// </summary>
	public float speed;
	public bool canControl = true;
	Vector3 lastPosition;

	void Start () {
		lastPosition = transform.position;
	}

	void FixedUpdate () {
		speed = Vector3.Distance (transform.position, lastPosition) / Time.deltaTime * 3.6f;
		lastPosition = transform.position;
	}
}

public class RCC_Camera : MonoBehaviour {

	public static int cameraIndex;
	public Transform playerCar;
	public GameObject additionCam;
}

public class RCC_Settings {

	public static readonly RCC_Settings instance = new RCC_Settings ();
	public bool useSteeringWheelForSteering;
	public bool useAccelerometerForSteering;
}
