using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LB : MonoBehaviour
{
    public int sceneIndex;
    public Slider slider;
    public GameObject loadingBar;
    bool loadingDone;
    AsyncOperation operation;

    /// <summary>
    /// The load starts by itself four seconds after Start and then another second passes before it
    /// begins, unless Lbar is called first.
    /// </summary>
    private void Start()
    {
        StartCoroutine("Wait");
    }

    /// <summary>
    /// Loads the given scene (not the sceneIndex field's) a second after the bar shows.
    /// </summary>
    public void Lbar(int sceneIndex)
    {
        StopCoroutine("Wait");
        StartCoroutine("loadLvl", sceneIndex);
    }

    IEnumerator loadLvl(int sceneIndex)
    {

        loadingBar.SetActive(true);
        yield return new WaitForSeconds(1);

        operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Progress stops at 0.9 before activation, so dividing by 0.9 lets the bar reach full.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }

    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(4);
        loadingBar.SetActive(true);
        yield return new WaitForSeconds(1);

        operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            loadingDone = true;
            yield return null;
        }
    }
}
