/*
 * Toggles a button label between the on text in green and the off text in red, flipping onOff on
 * each press. It changes only the label and the flag.
 */
using UnityEngine;
using UnityEngine.UI;


public class engineONoff : MonoBehaviour {
    public string on;
    public string off;
    public bool onOff;
    public Text btnText;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void oNoff()
    {
        if (!onOff)
        {
            btnText.text = on;
            btnText.color = Color.green;
            onOff=true;
        }
       else if (onOff)
        {
            btnText.text = off;
            btnText.color =  Color.red;
            onOff=false;
        }
    }
}
