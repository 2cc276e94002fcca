/*
 * Holds the gameplay widgets set in the Inspector and gives other scripts one-line calls to update
 * them, keeping no state of its own. LevelUp and LevelFail open their panel first, then tell the
 * ads manager, but only when an ads manager instance exists. Pause shows its panel and freezes
 * scaled time; nothing here restores the time scale.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gameplay screen: health, task, weapon and ammo, the head-shot effect, and the pause, fail and
/// level-complete panels.
/// </summary>
public class UiController : MonoBehaviour
{
    public GameObject gamePlayPanel;

    public Text healthText;

    public Text taskText;

    public Image weaponImage;

    public Text ammoText;

    public GameObject headShotEffect;

    public GameObject pausePanel;

    public GameObject levelFailPanel;

    public LevelCompleteUiHandler levelCompletePanel;

    public void SetGameUi(bool isEnable)
    {
        gamePlayPanel.SetActive(isEnable);
    }

    public void UpdateHealth(float amount)
    {
        healthText.text = "" + amount;
    }

    public void ShowHeadShotEffect()
    {
        // A second head shot within the second starts another coroutine, and the first one's end
        // hides the effect early.
        StartCoroutine(HeadShotEffect(1f));
    }

    IEnumerator HeadShotEffect(float time)
    {
        headShotEffect.SetActive(true);
        // WaitForSeconds counts scaled time, so while Pause holds timeScale at 0 the effect stays
        // up until time resumes.
        yield return new WaitForSeconds(time);
        headShotEffect.SetActive(false);
    }

    public void SetTaskUI(string task)
    {
        taskText.text = task;
    }

    public void UpdateControllerUi(int index, WeaponBehavior weapon, Sprite image)
    {
        weaponImage.sprite = image;
        // The ammo count is read once per call, so the text changes only when this is called
        // again.
        ammoText.text = "" + weapon.ammo;
    }

    public void LevelUp()
    {
        levelCompletePanel.gameObject.SetActive(true);
        levelCompletePanel.SetLevelReward();
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnLevelCompleted();
        }
    }

    public void LevelFail()
    {
        levelFailPanel.SetActive(true);
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnLevelFailed();
        }
    }

    public void Pause()
    {
        pausePanel.SetActive(true);
        Time.timeScale = 0;
    }
}
