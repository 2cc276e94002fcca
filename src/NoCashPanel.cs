/*
 * Small panel whose No button closes it. Its Yes button adds 100 cash through the parent's store
 * UI controller, refreshes the top bar and then closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoCashPanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void No()
    {
        gameObject.SetActive(false);
    }

    public void Yes()
    {

        
        // Yes does nothing if the parent has no StoreUiController.
        if (gameObject.transform.parent.GetComponent<StoreUiController>() != null)
        {
			gameObject.transform.parent.GetComponent<StoreUiController>().storeHandler.AddCash(100);
            Singleton<GameControllerMainMenu>.Instance.topBarUiController.UpdateTopBarUi();
            No();
        }
    }
}
