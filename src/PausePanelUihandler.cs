/*
 * Pause panel that, on each activation, logs a LevelPaused event with the level and notifies the
 * ads manager. Resuming and leaving come from BaseUi.
 */
using UnityEngine;

public class PausePanelUihandler : BaseUi {

    void OnEnable()
    {
        ShowPauseAd();
    }
    void ShowPauseAd()
    {
        if (AdsManagerManual.AdsManager.Instance && GameController.instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("LevelPaused_"+GameController.instance.GetCurrentLevel());
        }

        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnLevelPaused();
        }
    }
}
