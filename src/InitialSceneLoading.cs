using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


//BELOW CODE LOADS THE SCENE IN BACKGROUND USING ASYNCH OPERATOIN AND
//AT THE SAME TIME SHOW THE SLIDER AND PERCENTAGE ON LOADING ...
public class InitialSceneLoading : MonoBehaviour
{

    public Text pecentage;

    public Image loadingBar;


    public string sceneName;

    private AsyncOperation asyOperation;
    // Use this for initialization
    void Start()
    {

        StartCoroutine(LoadSceneCustom(2f));
    }

    /// <summary>
    /// Holds the splash for timeToWait seconds before starting the async load.
    /// </summary>
    IEnumerator LoadSceneCustom(float timeToWait)
    {
        yield return new WaitForSeconds(timeToWait);
        LoadScene(sceneName);
    }

    public void LoadScene(string sceneName)
    {


    
        asyOperation = Application.LoadLevelAsync(sceneName);


    }

    /// <summary>
    /// Async progress stops at 0.9 until activation, so the bar and text peak near 90 %.
    /// </summary>
    void Update()
    {
        if (asyOperation != null && asyOperation.progress>0)
        {

            loadingBar.fillAmount = asyOperation.progress;

            pecentage.text = (asyOperation.progress * 100).ToString("00")+" %";
        }
    }




}
