/*
 * Shows the level description panel and reveals its close button two seconds after the panel is
 * enabled; closing starts the game through GameController, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitialPanelUiHandler : MonoBehaviour {

    public Text levelDescription;
    public GameObject closeBtn;

    private void OnEnable()
    {
        Invoke("EnableCloseButton", 2f);
    }

    private void Update()
    {
        
    }

    public void SetInitialPanel(string levelDesc)
    {
        levelDescription.text = "" + levelDesc;
    }

    void EnableCloseButton()
    {
        closeBtn.SetActive(true);
    }

    public void ClosePanel()
    {
        if(GameController.instance)
        {
            GameController.instance.StartGame();
        }
        gameObject.SetActive(false);
    }
}
