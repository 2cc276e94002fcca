/*
 * Buttons on an in-game panel share this base. Each plays the click sound when a sound controller
 * exists and sets Time.timeScale back to 1. It then either hides the panel or loads a scene, and
 * reports an analytics event tagged with the current level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BaseUi : MonoBehaviour {

    public GameObject loadingPanel;


    public void Resume()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        // Time scale persists across frames and scene loads, so restoring it here lets gameplay
        // move again once the panel is closed.
        Time.timeScale = 1;

        gameObject.SetActive(false);

        if (AdsManagerManual.AdsManager.Instance && GameController.instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("LevelResume_" + GameController.instance.GetCurrentLevel());
        }

    }

    public void Home()
    {
        loadingPanel.SetActive(true);
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        Time.timeScale = 1;
        // LoadScene finishes on the next frame, so the ads and analytics calls below still run
        // from this object.
        SceneManager.LoadScene("MainMenu");


        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnHome();
        }

        if (AdsManagerManual.AdsManager.Instance && GameController.instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("HomePress_" + GameController.instance.GetCurrentLevel());
        }

    }

    public void Replay()
    {
        loadingPanel.SetActive(true);
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        Time.timeScale = 1;

        // Reloading by build index restarts whatever level scene is currently active.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);


        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnHome();
        }
        if (AdsManagerManual.AdsManager.Instance && GameController.instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("ReplayPress_" + GameController.instance.GetCurrentLevel());
        }
    }

    


}
