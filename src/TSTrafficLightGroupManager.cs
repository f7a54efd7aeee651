using UnityEngine;
using TrafficSystem;


/// <summary>
/// TS traffic light group manager.
/// - Control the traffic light system
/// </summary>
public class TSTrafficLightGroupManager : MonoBehaviour
{
	// How long a light is green
	public float greenLightTime = 25f;

	// How long a light is yellow (light is red when not green and not yellow)
	public float yellowLightTime = 5f;
}
