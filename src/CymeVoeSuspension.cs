using UnityEngine;

/// <summary>
/// Keeps this object at the wheel's local height plus a fixed 0.32 offset, so it follows the
/// suspension travel every frame.
/// </summary>
public class CymeVoeSuspension : MonoBehaviour {

	public GameObject wheel;
	
	
	// Update is called once per frame
	void Update () {
		transform.localPosition = new Vector3 (transform.localPosition.x, wheel.transform.localPosition.y + 0.32f, transform.localPosition.z);
	}
}
