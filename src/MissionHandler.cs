/*
 * Mission selection screen. Each opening hides the locks of unlocked missions, and picking a
 * mission stores its index on the main-menu controller and switches to screen 4. Escape and Back
 * return to the previous screen.
 */
using UnityEngine;

public class MissionHandler : MonoBehaviour {

    public GameObject[] missionLocks;

    public static bool isCreated = false;
    // Use this for initialization
    void OnEnable()
    {
        HideMissionLocks();
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("MissionSelectionScreen");
        }
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
        }
    }

    public void Back()
    {
        Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.ShowBackScreen();
    }

    public void SelectedMission(int choice)
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance) {
			Singleton<GameControllerMainMenu>.Instance.selectedMissionNo = choice;
			// The mission is stored before switching so the next screen can read it, as
			// LevelHandler does through GetCurrentUnlockLevels.
			Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen (4);
		}
    }

    void HideMissionLocks()
    {
		int currentUnlock = Singleton<GameControllerMainMenu>.Instance.CurrentUnlockMission();

        if (currentUnlock <= missionLocks.Length)
        {
            // The unlocked mission index is inclusive: a stored mission 1 opens locks 0 and 1. The
            // second bound keeps the loop inside the array.
            for (int i = 0; i <= currentUnlock && i < missionLocks.Length; i++)
            {
                missionLocks[i].SetActive(false);
                Debug.Log("val is : " + currentUnlock);
            }
        }
    }
}
