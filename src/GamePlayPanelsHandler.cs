/*
 * Failure panel that logs a LevelFailed event with the level number each time it appears.
 */
using UnityEngine;

public class GamePlayPanelsHandler : BaseUi 
{

	
	void OnEnable()
	{
		if (AdsManagerManual.AdsManager.Instance && GameController.instance) {
			AdsManagerManual.AdsManager.Instance.UpdateAnalytics ("LevelFailed_" + GameController.instance.GetCurrentLevel ());
		}
	}
}
