/*
 * Fills the level-complete panel with the task and level bonuses for the current level and credits
 * their sum as cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteUiHandler : BaseUi {

    public Text taskBonusText;

    public Text levelBonusText;

    public Text totalBonusText;

    public int[] taskBonusReward;

    public int[] levelBonusReward;

    private int totalReward;

    private int currentLevel;

    public void SetLevelReward()
    {
        
		if (GameController.instance) {
			// Without a GameController, currentLevel keeps its last value, which is 0 at first.
			currentLevel = GameController.instance.GetCurrentLevel ();

			if (AdsManagerManual.AdsManager.Instance) {
				AdsManagerManual.AdsManager.Instance.UpdateAnalytics ("LevelCompleted_" + currentLevel);
			}
		}

        // Both reward arrays are indexed by level number and need an entry at that index. For
        // example, 50 and 100 give a total of 150.
        totalReward = taskBonusReward[currentLevel] + levelBonusReward[currentLevel];
        taskBonusText.text = string.Empty + taskBonusReward[currentLevel];
        levelBonusText.text = string.Empty+levelBonusReward[currentLevel];
        totalBonusText.text = string.Empty+totalReward;
		if (Singleton<GameControllerMainMenu>.Instance && Singleton<GameControllerMainMenu>.Instance.storeHandler) {
			Singleton<GameControllerMainMenu>.Instance.storeHandler.AddCash (totalReward);

		}
       
    }

}
