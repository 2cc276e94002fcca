/*
 * Registers itself with the main-menu controller on waking, so that controller can call
 * UpdateTopBarUi to show the store's cash.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarUiController : MonoBehaviour
{
    public Text cashText;

    void Awake()
    {
        Singleton<GameControllerMainMenu>.Instance.topBarUiController = this;
    }

    public void UpdateTopBarUi()
    {
        cashText.text = "" + Singleton<GameControllerMainMenu>.Instance.storeHandler.GetCash();
    }
}
