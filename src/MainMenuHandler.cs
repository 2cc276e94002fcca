/*
 * Runs the main menu buttons. Most of them play the click sound, log an analytics event and ask
 * the main-menu controller's screen handler to show a numbered screen. The class also opens
 * outside store links and starts the remove-ads purchase and handles its result. It keeps the
 * chosen language in PlayerPrefs under "CurrentLanguage", applies it to LeanLocalization and
 * mirrors it in the dropdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lean.Localization;

public class MainMenuHandler : MonoBehaviour {

    public string moreGamesLink;

    private int ddvalue;

    /// <summary>
    /// Used only until a saved language is read from PlayerPrefs.
    /// </summary>
    private string currentLanguage="English";

    public Dropdown dropDown;

    private static Dictionary<string, int> ez;

	// Use this for initialization
	void Start () {
        // Requires a GameControllerMainMenu in the scene; the button methods below check for one
        // first.
        if (Singleton<GameControllerMainMenu>.Instance.topBarUiController != null)
        {
            Singleton<GameControllerMainMenu>.Instance.topBarUiController.UpdateTopBarUi();
        }
        SetLanguage();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Play()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            // Screen numbers are indexes passed to UiScreenHandler: 3 here, 2 for settings, 1 for
            // exit, 5 for store and 6 for language. They must stay in step with how
            // UiScreenHandler numbers its screens.
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen(3);
        }
        
       
    }

    public void Settings()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen(2);
        }
    }

    public void Exit()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen(1);
        }
        
       

    }

    public void MoreGames()
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        // moreGamesLink is set in the inspector and opened exactly as given.
        Application.OpenURL(moreGamesLink);
    }

    public void RateUs()
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("RateUsPress");
        }
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        // Builds the store listing address from the app's own identifier, so the link follows the
        // bundle id without a hard-coded value.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);

    }

    public void Store()
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("StorePress");
        }
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen(5);
        }
    }

    public void ChangeLanguage()
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("ChangeLanguagePress");
        }
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        if (Singleton<GameControllerMainMenu>.Instance)
        {
            Singleton<GameControllerMainMenu>.Instance.uiScreenHandler.SetScreen(6);
        }
    }

    public void RemoveAds(string sku)
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("RemoveAdsPress");
        }

        // If no purchase manager exists, only the analytics event and the click sound happen.
        if (InAppManagerManual.InAppManager.Instance)
        {
            // The handler is attached before PurchaseProduct runs, so a result reported during
            // that call is still received.
            InAppManagerManual.InAppManager.itemPurchasedCallBack += AdsPurchased;
            InAppManagerManual.InAppManager.Instance.PurchaseProduct(sku);
        }
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        
    }

    public void AdsPurchased(bool isPurchased, string skuName)
    {
        if (AdsManagerManual.AdsManager.Instance)
        {
            AdsManagerManual.AdsManager.Instance.UpdateAnalytics("AdsPurchased_" + skuName);
        }
        // Each call removes one subscription, so each press is matched by one handled result,
        // whether the purchase succeeded or not.
        InAppManagerManual.InAppManager.itemPurchasedCallBack -= AdsPurchased;
        if (isPurchased)
        {
            // Only a completed purchase of the "remove_ads" product turns ads off; other products
            // and failures stop after the analytics event.
            if (skuName.Equals("remove_ads"))
            {
               
                // Records the purchase with the ads manager and hides the banner right away.
                AdsManagerManual.AdsManager.Instance.AdsPurchasedMine();
                AdsManagerManual.AdsManager.Instance.ShowBanner(false);
                if (DialogueManagerManual.DialogueManager.Instance)
                {
                    DialogueManagerManual.DialogueManager.Instance.ShowDialogueBox("Conratulations", "You have successfully purchased " + skuName,"Ok","close");

                }

            }
            
        }
        
    }

    public void SetLanguage()
    {
        // On first launch English is saved and applied; otherwise the saved name is applied. In
        // both cases the dropdown is then updated to match.
        if (!PlayerPrefs.HasKey("CurrentLanguage"))
        {
            PlayerPrefs.SetString("CurrentLanguage", "English");
            // LeanLocalization may be absent from the scene, in which case only PlayerPrefs
            // changes.
            if (LeanLocalization.instance != null)
            {
                LeanLocalization.instance.SetCurrentLanguage("English");
            }
        }
        else
        {
            currentLanguage = PlayerPrefs.GetString("CurrentLanguage");
            if (LeanLocalization.instance != null)
            {
                LeanLocalization.instance.SetCurrentLanguage(currentLanguage);
            }
        }
        SetDropDownValue();
        
    }
    
    public void DropDownValue(Dropdown val)
    {
        ddvalue = val.value;
       print("drop down value is : "+ddvalue);
        // The index order must match both the dropdown's option list and the reverse mapping in
        // SetDropDownValue. An index outside 0 to 12 falls back to English.
        switch (ddvalue)
        {
            case 0:
                PlayerPrefs.SetString("CurrentLanguage", "English");
                break;
            case 1:
                PlayerPrefs.SetString("CurrentLanguage", "Japanese");
                break;
            case 2:
                PlayerPrefs.SetString("CurrentLanguage", "Spanish");
                break;
            case 3:
                PlayerPrefs.SetString("CurrentLanguage", "German");
                break;
            case 4:
                PlayerPrefs.SetString("CurrentLanguage", "Korean");
                break;
            case 5:
                PlayerPrefs.SetString("CurrentLanguage", "French");
                break;
            case 6:
                PlayerPrefs.SetString("CurrentLanguage", "Russian");
                break;
            case 7:
                PlayerPrefs.SetString("CurrentLanguage", "Italian");
                break;
            case 8:
                PlayerPrefs.SetString("CurrentLanguage", "Turkish");
                break;
            case 9:
                PlayerPrefs.SetString("CurrentLanguage", "Arabic");
                break;
            case 10:
                PlayerPrefs.SetString("CurrentLanguage", "Urdu");
                break;
            case 11:
                PlayerPrefs.SetString("CurrentLanguage", "Indian");
                break;
            case 12:
                PlayerPrefs.SetString("CurrentLanguage", "Indonesia");
                break;
            default:
                PlayerPrefs.SetString("CurrentLanguage", "English");
                break;
        }

        // Applying through SetLanguage also updates the dropdown. If this method is bound to the
        // dropdown's change event, the index set there equals the current one, and Dropdown does
        // not raise the event again for an unchanged value.
        SetLanguage();
    }

    /// <summary>
    /// Overload for buttons that pass a language name directly. The name is saved without checking,
    /// and SetLanguage then applies it.
    /// </summary>
    public void SetLanguage(string languageName)
    {
        if (SoundController.Instance)
        {
            SoundController.Instance.PlayButtonClickSound();
        }
        PlayerPrefs.SetString("CurrentLanguage", languageName);
        SetLanguage();
    }


    void SetDropDownValue()
    {
        // Defaults to English if nothing has been saved.
        currentLanguage = PlayerPrefs.GetString("CurrentLanguage","English");

        switch (currentLanguage)
        {
            case "English":
                dropDown.value = 0;
                break;
            case "Japanese":
                dropDown.value = 1;
                break;
            case "Spanish":
                dropDown.value = 2;
                break;
            case "German":
                dropDown.value = 3;
                break;
            case "Korean":
                dropDown.value = 4;
                break;
            case "French":
                dropDown.value = 5;
                break;
            case "Russian":
                dropDown.value = 6;
                break;
            case "Italian":
                dropDown.value = 7;
                break;
            case "Turkish":
                dropDown.value = 8;
                break;
            case "Arabic":
                dropDown.value = 9;
                break;
            case "Urdu":
                dropDown.value = 10;
                break;
            case "Indian":
                dropDown.value = 11;
                break;
            case "Indonesia":
                dropDown.value = 12;
                break;

            // A name not in this list leaves the dropdown on its previous index. This happens, for
            // example, with a name saved through SetLanguage(string) that the dropdown does not
            // offer.
            default:
                break;
        }
    }

}
