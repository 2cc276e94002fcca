using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one menu screen at a time; Back returns to the screens left, latest first.
/// </summary>
public class UiScreenHandler : MonoBehaviour
{
    public GameObject[] screens;

    private int currentScreen;

    private Stack<int> backScreens = new Stack<int>();

    void Awake()
    {
        // A reloaded menu hands its screens to the controller that survived the scene load.
        Singleton<GameControllerMainMenu>.Instance.uiScreenHandler = this;
    }

    public void SetScreen(int index)
    {
        backScreens.Push(currentScreen);
        ShowScreen(index);
    }

    public void ShowBackScreen()
    {
        ShowScreen(backScreens.Count > 0 ? backScreens.Pop() : 0);
    }

    void ShowScreen(int index)
    {
        currentScreen = index;
        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].SetActive(i == index);
        }
    }
}
