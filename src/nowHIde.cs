using UnityEngine;

public class nowHIde : MonoBehaviour {

	// Use this for initialization
	void Start () {
		 // Go is invoked by name, so renaming it stops the removal.
		 Invoke("Go" , 8);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Go(){
        Destroy(this.gameObject);
    }
}
