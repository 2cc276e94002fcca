/*
 * Level selection screen. Each time it opens, it reads how many levels are unlocked for the
 * selected mission and hides those locks. On closing it turns every lock back on, so the next
 * opening starts from scratch. Choosing a level stores it on the main-menu controller and shows a
 * panel with its number, and LoadLevel then loads the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelHandler : MonoBehaviour {

    public GameObject[] levelLocks;

    public GameObject[] levelUnlockCircles;

    public GameObject loadingPanel;


    [SerializeField]
    private GameObject LevelPanel;

    [SerializeField]
    private Text levelNumber;

    public static bool isCreated = false;

    void OnEnable()
    {
        HideLocks();

        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("LevelSelectionScreen");
        }
    }

    void Update()
    {
        // The Escape key returns to the previous screen, just like Back.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            levelLocks[i].SetActive(true);
        }
    }

    public void Back()
    {
        Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
    }

    /// <summary>
    /// The level must be stored before SetPanelDesription runs, because that method reads it back
    /// from the controller.
    /// </summary>
    public void SelectedLevel(int choice)
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
      
		if (Singleton<GameControllerMainMenu>.Instance) {
			Singleton<GameControllerMainMenu>.Instance.selectedLevel = choice;

		}

        OpenLevelPanel();
        SetPanelDesription();
       
    }

    public void OpenLevelPanel()
    {
        LevelPanel.SetActive(true);
    }

    void SetPanelDesription()
    {
        levelNumber.text = "" + Singleton<GameControllerMainMenu>.Instance.selectedLevel;
    }

    public void LoadLevel()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }


        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.OnLoadingScreen();
        }

        if (AdsManagerManual.AdsManager.Instance && Singleton<GameControllerMainMenu>.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("GamePlayLoaded_" + Singleton<GameControllerMainMenu>.Instance.selectedLevel);
        }

       loadingPanel.SetActive(true);
        SceneManager.LoadScene("GamePlay");
       
        Resources.UnloadUnusedAssets();
    }

    public void HideLocks()
    {
        // The count is 30 for any mission below the unlocked one, so every lock is hidden there.
        int currentUnlock = Singleton<GameControllerMainMenu>.Instance.GetCurrentUnlockLevels();

        Debug.Log("i got unlock levels : " + currentUnlock);

        // A count of 0 still opens the first level.
        if (currentUnlock == 0)
        {
            levelLocks[0].SetActive(false);
            levelUnlockCircles [0].SetActive (true);
        }


        // levelUnlockCircles must be at least as long as levelLocks. For example, a count of 3
        // hides locks 0 to 2 and shows their circles, while the later circles are hidden.
        for (int i = 0; i < levelLocks.Length; i++)
        {
           
                if (i < currentUnlock)
                {
                    levelLocks[i].SetActive(false);
                    levelUnlockCircles [i].SetActive (true);
                }
            	else if(i!=0) {
                levelUnlockCircles [i].SetActive (false);
            }
           
        }
    }
}
