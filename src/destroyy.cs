/*
 * Tracks which passengers are seated in the vehicle and ends the level once they are all gone. An
 * object tagged "passanger" that enters this trigger is destroyed and replaced by its matching
 * seated copy from allPassangers. That copy is activated, added to sittingPassanger, has its
 * animation played and then its controller disabled. Update shows the seated count every frame.
 * After the first boarding, an empty list schedules LevelComplete five seconds later. Other
 * scripts take passengers off the list, as the drop coroutine does from the end.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class destroyy : MonoBehaviour
{

    public Text passangerText;
    /// <summary>
    /// Seated copies are indexed by passenger name in OnTriggerEnter, from ManA at 0 to Girl3 at
    /// 14, so the array needs fifteen entries.
    /// </summary>
    public GameObject[] allPassangers;
    public passangerController pc;
    public passangerManager pManager;
    /// <summary>
    /// Kept in boarding order, so the last element is the most recently seated passenger.
    /// </summary>
    [SerializeField]
    public List<GameObject> sittingPassanger;
    /// <summary>
    /// Stays false until the first passenger boards, so an empty list at level start does not
    /// complete the level.
    /// </summary>
    public bool starting;
    /// <summary>
    /// Stops LevelComplete from being scheduled on every frame while the list is empty. It is never
    /// reset, so the level completes only once.
    /// </summary>
    public bool complete;


    void Start()
    {
        // The label is found by scene object name, so an object called totalPassangers must exist
        // when this starts.
        passangerText = GameObject.Find("totalPassangers").GetComponent<Text>();
    }

    public void TotalPassangers(int i)
    {
        passangerText.text = i.ToString();
    }
    void Update()
    {
        // Rewritten every frame, so the label also follows removals made by other scripts.
        TotalPassangers(sittingPassanger.Count);

        if (starting)
        {
            // For example, three passengers board and starting turns true. When the drop coroutine
            // removes the third one, Count reaches 0 and LevelComplete is invoked 5 seconds later.
            if (sittingPassanger.Count == 0)
            {
                if (!complete)
                {
                    Invoke("LevelComplete", 5);
                    complete = true;
                }

            }

        }




    }

    /// <summary>
    /// Invoked from Update five seconds after the list empties; it hands off to the GameManager
    /// singleton.
    /// </summary>
    public void LevelComplete()
    {
        GameManager.instance.levelComplete();
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "passanger")
        {
            // Called for every tagged object that enters, even one whose name matches no case
            // below.
            pManager.gateControl();
            pc = col.gameObject.GetComponent<passangerController>();
            starting = true;

            // Each case maps one name to a fixed slot. It activates the seated copy, appends it to
            // the list, plays its animation, disables its controller and destroys the walking
            // object. A name with no case changes nothing here except setting starting.
            switch (pc.Name.ToString())
            {
                case "ManA":
                    allPassangers[0].SetActive(true);
                    // If the same name boards twice, the same object is added to the list twice
                    // and counted twice.
                    sittingPassanger.Add(allPassangers[0]);
                    passangerController seated = allPassangers[0].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    // Destroy takes effect at the end of the frame, so the entering object still
                    // exists for the rest of this call.
                    Destroy(col.gameObject);

                    break;

                case "ManB":
                    allPassangers[1].SetActive(true);
                    sittingPassanger.Add(allPassangers[1]);
                    seated = allPassangers[1].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManC":
                    allPassangers[2].SetActive(true);
                    sittingPassanger.Add(allPassangers[2]);
                    seated = allPassangers[2].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManD":
                    allPassangers[3].SetActive(true);
                    sittingPassanger.Add(allPassangers[3]);
                    seated = allPassangers[3].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "Girl":
                    allPassangers[4].SetActive(true);
                    sittingPassanger.Add(allPassangers[4]);
                    seated = allPassangers[4].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManE":
                    allPassangers[5].SetActive(true);
                    sittingPassanger.Add(allPassangers[5]);
                    seated = allPassangers[5].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;


                case "ManF":
                    allPassangers[6].SetActive(true);
                    sittingPassanger.Add(allPassangers[6]);
                    seated = allPassangers[6].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManG":
                    allPassangers[7].SetActive(true);
                    sittingPassanger.Add(allPassangers[7]);
                    seated = allPassangers[7].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManH":
                    allPassangers[8].SetActive(true);
                    sittingPassanger.Add(allPassangers[8]);
                    seated = allPassangers[8].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "Girl2":
                    allPassangers[9].SetActive(true);
                    sittingPassanger.Add(allPassangers[9]);
                    seated = allPassangers[9].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
					Destroy(col.gameObject);
                    break;

                case "ManI":
                    allPassangers[10].SetActive(true);
                    sittingPassanger.Add(allPassangers[10]);
                    seated = allPassangers[10].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManJ":
                    allPassangers[11].SetActive(true);
                    sittingPassanger.Add(allPassangers[11]);
                    seated = allPassangers[11].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManK":
                    allPassangers[12].SetActive(true);
                    sittingPassanger.Add(allPassangers[12]);
                    seated = allPassangers[12].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManL":
                    allPassangers[13].SetActive(true);
                    sittingPassanger.Add(allPassangers[13]);
                    seated = allPassangers[13].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                // This is the last mapped name; a new passenger needs its own case and a larger
                // allPassangers array.
                case "Girl3":
                    allPassangers[14].SetActive(true);
                    sittingPassanger.Add(allPassangers[14]);
                    seated = allPassangers[14].GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;



            }


        }



    }
}
