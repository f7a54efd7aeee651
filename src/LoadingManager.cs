/*
 * Loads the scene named LevelName in the background while a slider shows its progress. Scene
 * activation is held back at first and released from Update once progress passes 0.8, which also
 * changes the text to "Almost Ready".
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class LoadingManager : MonoBehaviour
{
    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;

    AsyncOperation asyncOper;
    float num;

    // Use this for initialization
    void Start()
    {
        startLoading();
    }

    public void startLoading()
    {
        StartCoroutine(load());
    }

    /// <summary>
    /// The code before the first yield runs inside StartCoroutine, so asyncOper is assigned in
    /// Start before the first Update reads it.
    /// </summary>
    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }

    void AlmostReady()
    {
        loadingText.text = "Almost Ready";
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;

    }

    void Update()
    {

        loadingSlider.value = asyncOper.progress;

        // With activation held back, Unity reports progress up to about 0.9, so the 0.8 threshold
        // is reached before the load stalls.
        if (asyncOper.progress > 0.8f)
        {
            AlmostReady();
            ActivateScene();
        }

}
}
