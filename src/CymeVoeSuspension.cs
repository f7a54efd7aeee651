using UnityEngine;

/// <summary>
/// Keeps this object at the wheel's local height plus a fixed 0.32 offset, so it follows the
/// suspension travel every frame.
/// </summary>
public class CymeVoeSuspension : MonoBehaviour {

	public GameObject wheel;
	private float number;
	
	
	// Update is called once per frame
	void Update () {
		number = wheel.transform.localPosition.y + 0.32f;
		transform.localPosition = new Vector3 (transform.localPosition.x, number, transform.localPosition.z);
	}
}
