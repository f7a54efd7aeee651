using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks the passengers seated in the vehicle and ends the level once the vehicle has been loaded
/// and then emptied.
/// </summary>
public class destroyy : MonoBehaviour
{

    public Text passangerText;
    public GameObject[] allPassangers;
    public passangerController pc;
    public passangerManager pManager;
    /// <summary>
    /// Seated passengers in boarding order; the drop-off code unloads them from the end, so the
    /// last to board leaves first.
    /// </summary>
    [SerializeField]
    public List<GameObject> sittingPassanger;
    public bool starting;
    public bool complete;


    void Start()
    {
        passangerText = GameObject.Find("totalPassangers").GetComponent<Text>();
    }

    public void TotalPassangers(int i)
    {
        passangerText.text = i.ToString();
    }
    /// <summary>
    /// The seat count is pushed to the UI every frame, so it follows changes made by other scripts.
    /// </summary>
    void Update()
    {
        TotalPassangers(sittingPassanger.Count);

        // starting is set only when someone boards, so an empty vehicle before the first pickup
        // does not end the level.
        if (starting)
        {
            if (sittingPassanger.Count == 0)
            {
                // complete makes sure the delayed level end is scheduled only once, even though
                // the count stays at zero on later frames.
                if (!complete)
                {
                    Invoke("LevelComplete", 5);
                    complete = true;
                }

            }

        }




    }

    public void LevelComplete()
    {
        GameManager.instance.levelComplete();
    }

    /// <summary>
    /// A walking passenger touching this trigger is replaced by a matching pre-placed seated copy,
    /// and the walker is destroyed.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "passanger")
        {
            pManager.gateControl();
            // Each boarding passenger also triggers the station gate control.
            pc = col.gameObject.GetComponent<passangerController>();
            starting = true;

            // Each passenger name maps to a fixed slot in allPassangers: ManA 0 up to Girl3 14, so
            // the array needs 15 entries in that order. An unlisted name only sets starting and
            // calls gateControl.
            switch (pc.Name.ToString())
            {
                case "ManA":
                    allPassangers[0].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[0].gameObject);
                    passangerController seated = allPassangers[0].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    // The seated copy's controller is disabled after it plays its animation so it
                    // stays in the seat until drop-off turns it back on.
                    seated.enabled = false;
                    Destroy(col.gameObject);

                    break;

                case "ManB":
                    allPassangers[1].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[1].gameObject);
                    seated = allPassangers[1].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManC":
                    allPassangers[2].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[2].gameObject);
                    seated = allPassangers[2].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManD":
                    allPassangers[3].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[3].gameObject);
                    seated = allPassangers[3].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "Girl":
                    allPassangers[4].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[4].gameObject);
                    seated = allPassangers[4].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManE":
                    allPassangers[5].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[5].gameObject);
                    seated = allPassangers[5].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;


                case "ManF":
                    allPassangers[6].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[6].gameObject);
                    seated = allPassangers[6].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManG":
                    allPassangers[7].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[7].gameObject);
                    seated = allPassangers[7].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManH":
                    allPassangers[8].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[8].gameObject);
                    seated = allPassangers[8].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "Girl2":
                    allPassangers[9].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[9].gameObject);
                    seated = allPassangers[9].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
					Destroy(col.gameObject);
                    break;

                case "ManI":
                    allPassangers[10].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[10].gameObject);
                    seated = allPassangers[10].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManJ":
                    allPassangers[11].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[11].gameObject);
                    seated = allPassangers[11].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManK":
                    allPassangers[12].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[12].gameObject);
                    seated = allPassangers[12].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "ManL":
                    allPassangers[13].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[13].gameObject);
                    seated = allPassangers[13].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;

                case "Girl3":
                    allPassangers[14].gameObject.SetActive(true);
                    sittingPassanger.Add(allPassangers[14].gameObject);
                    seated = allPassangers[14].gameObject.GetComponent<passangerController>();
                    seated.playAnimation();
                    seated.enabled = false;
                    Destroy(col.gameObject);
                    break;



            }


        }



    }
}
