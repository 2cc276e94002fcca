/*
 * Drives the exit confirmation panel. Showing it notifies the ads manager and logs an event, and
 * Yes logs an event and quits. No and Back both return to the previous screen through the
 * main-menu controller's screen handler.
 */
using UnityEngine;

public class ExitMenuHandler : MonoBehaviour {

    /// <summary>
    /// Runs on every activation, so each time the panel opens the ads hook and the ExitPanel event
    /// fire again.
    /// </summary>
    void OnEnable()
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnExitScreen();
        }
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("ExitPanel");
        }
    }

    public void Yes()
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("ApplicationQuit");
        }
        // In the editor Application.Quit is ignored, so Yes only logs the event there.
        Application.Quit();
    }

    public void No()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
        }
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("NoPressOnExitScreen");
        }
    }

    /// <summary>
    /// Same as No, except that no analytics event is recorded.
    /// </summary>
    public void Back()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
        }
    }
}
