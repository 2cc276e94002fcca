/*
 * Tapping it shows store details for its pack type, hides this object and has the parent's handler
 * show it again after 10 seconds. Nothing happens without a StoreDetails instance.
 */
using UnityEngine;

public class PickUpGunInfoHandler : MonoBehaviour {


    public StoreScriptable.PacksType packType;

    public MainMenuStoreGunsHandler mainMenuStoreGunHandler;

	// Use this for initialization
	void Start () {

        mainMenuStoreGunHandler = GetComponentInParent<MainMenuStoreGunsHandler>();
	}


    public void ShowInfo()
    {

        if (StoreDetails.instance)
        {
            StoreDetails.instance.ShowPackInfo(packType);
            mainMenuStoreGunHandler.AgainEnableObject(10, gameObject);
            gameObject.SetActive(false);
        }
    }
}
