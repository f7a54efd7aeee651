// The player's part, shared by the start and the tests: drives the chosen truck, presses the gate
// button, and reads what the screen shows.
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static Transform Truck => Object.FindObjectOfType<RCC_CarControllerV3> ().transform;

	/// <summary>
	/// Drives straight to the point at 115 km/h, then stands still for half a second.
	/// </summary>
	public static void DriveTo (Vector3 point)
	{
		Transform truck = Truck;
		for (float left; (left = Vector3.Distance (truck.position, point)) > 0.5f; Host.Step ())
			truck.position = truck.position + (point - truck.position) * (0.5f / left);
		truck.position = point;
		Host.Run (0.5f);
	}

	/// <summary>
	/// The gate button's click: it closes the gate and hides the button.
	/// </summary>
	public static void PressGate ()
	{
		GameObject button = GameObject.Find ("gateButton");
		button.GetComponent<findGateClose> ().closeGatePlease ();
		button.SetActive (false);
	}

	public static bool Shows (string name) => GameObject.Find (name);
	public static string Text (string name) => GameObject.Find (name).GetComponent<Text> ().text;
}
