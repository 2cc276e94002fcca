using UnityEngine;

/// <summary>
/// The player's cash, kept in PlayerPrefs.
/// </summary>
public class StoreHandler : MonoBehaviour
{
    public void AddCash(int amount)
    {
        PlayerPrefs.SetInt("Cash", GetCash() + amount);
    }

    public int GetCash()
    {
        return PlayerPrefs.GetInt("Cash");
    }
}
