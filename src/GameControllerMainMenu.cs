/*
 * Holds the main menu's selected mission and level. Unlock progress is kept in the PlayerPrefs
 * string "missions_levels" as mission_level, with "0_0" as the default. Finishing the newest
 * unlocked level raises the level part, and finishing level 15 moves to the next mission with its
 * level set to 0.
 */
using UnityEngine;

public class GameControllerMainMenu : Singleton<GameControllerMainMenu> {

    public UiScreenHandler uiScreenHandler;

    public int selectedMissionNo;

    public int selectedLevel;


    public TopBarUiController topBarUiController;

    public StoreHandler storeHandler;

    public WeaponsUpgradeHandler weaponHandler;

    public UiSpriteHandler uiSpriteHandler;

	// Use this for initialization
	void Start () {
		print ("unlock info is : "+PlayerPrefs.GetString ("missions_levels", "0_0"));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public int CurrentUnlockMission()
    {

        string unlockInfo = PlayerPrefs.GetString ("missions_levels", "0_0");
        string[] singleInfo = unlockInfo.Split(new string[] { "_" }, System.StringSplitOptions.None);


        int currentUnlockValue = int.Parse(singleInfo[0]);
        return currentUnlockValue;
    }

    public void UnlockNextMission()
    {
        int missionValue = CurrentUnlockMission();

        // The mission index stops at 3: when it is already 3, nothing is written.
        if (missionValue > 2) {

            return;
        }
		missionValue++;
        string newStringVal = missionValue.ToString();
        PlayerPrefs.SetString("missions_levels", newStringVal+"_0");
    }

    public int GetCurrentUnlockLevels()
    {
        string unlockInfo = PlayerPrefs.GetString("missions_levels", "0_0");
        string[] singleInfo = unlockInfo.Split(new string[] { "_" }, System.StringSplitOptions.None);


        int currentunlockValue = int.Parse(singleInfo[1]);

        int missionVal = int.Parse(singleInfo[0]);

        // Earlier missions are complete, so they report 30 levels open. With "2_4", selecting
        // mission 1 gives 30 and selecting mission 2 gives 4.
        if (missionVal > selectedMissionNo)
        {

            return 30;
        }

        return currentunlockValue;
    }

    public void UnlockLevel()
    {
        int currentUnlock = GetCurrentUnlockLevels();

        int missionValue = CurrentUnlockMission();


        string newStringMission = missionValue.ToString();

        // A fresh "0_0" is read as level 1, so finishing level 1 stores "0_2".
        if (currentUnlock == 0)
        {
            currentUnlock = 1;
        }

		// Only finishing the newest unlocked level of this mission advances progress. With "1_4",
		// mission 1 and level 4, this stores "1_5".
		if (currentUnlock == selectedLevel && missionValue == selectedMissionNo && currentUnlock < 15) {

			PlayerPrefs.SetString ("missions_levels", newStringMission + "_" + (currentUnlock + 1));
			return;
		}

		// Finishing level 15 of the current mission opens the next mission.
		if (currentUnlock == 15 && selectedLevel == 15 && missionValue == selectedMissionNo) {
			UnlockNextMission();
		}
      
    }

}
