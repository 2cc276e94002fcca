/*
 * On waking, copies the store handler from the main-menu controller singleton.
 */
using UnityEngine;

public class StoreUiController : MonoBehaviour
{
    public StoreHandler storeHandler;

    void Awake()
    {
        storeHandler = Singleton<GameControllerMainMenu>.Instance.storeHandler;
    }
}
