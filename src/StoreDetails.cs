using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Store info panel: shows the pack a pack button asks for.
/// </summary>
public class StoreDetails : MonoBehaviour
{
    public static StoreDetails instance;

    public GameObject infoPanel;

    public Text packNameText;

    void Awake()
    {
        instance = this;
    }

    public void ShowPackInfo(StoreScriptable.PacksType packType)
    {
        packNameText.text = packType.ToString();
        infoPanel.SetActive(true);
    }
}
