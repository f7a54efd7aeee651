using UnityEngine;

public class findGateClose : MonoBehaviour {
	public gateClose mGateClose;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Relays a UI button press to the gateClose component assigned in the inspector.
	/// </summary>
	public void closeGatePlease(){
		mGateClose.GateClose();
	}
}
