/*
 * Cycles the steering input through three modes, one step per button press, and keeps the shared
 * RCC settings and the button sprite in step. Start resets to the first mode, so each scene begins
 * with wheel and tilt steering both off.
 */
using UnityEngine.UI;
using UnityEngine;

public class controllerManger : MonoBehaviour
{
    public int index;
    public Sprite[] btn;
    public Image thisImage;


	void Start()
	{
        index=0;
        RCC_Settings.instance.useSteeringWheelForSteering=false;
        RCC_Settings.instance.useAccelerometerForSteering=false;
        thisImage.sprite=btn[0];

    }

	void Update()
	{
		
    }
    public void changeControls()
    {
        index++;
        // Wraps 3 back to 0, so presses go 0, 1, 2, 0. btn needs at least three sprites.
        if(index>2)
        {
            index=0;
        }
        switch (index)
        {
            case 0:
                RCC_Settings.instance.useSteeringWheelForSteering=false;
                RCC_Settings.instance.useAccelerometerForSteering=false;
                thisImage.sprite=btn[0];
                Debug.Log("Button");
                break;
            case 1:
                RCC_Settings.instance.useSteeringWheelForSteering=true;
                RCC_Settings.instance.useAccelerometerForSteering=false;
                thisImage.sprite=btn[1];
                Debug.Log("wheel");

                break;
            case 2:
                RCC_Settings.instance.useSteeringWheelForSteering=false;
                RCC_Settings.instance.useAccelerometerForSteering=true;
                thisImage.sprite=btn[2];
                Debug.Log("tilt");

                break;
        }

       
      
    }



}
