/*
 * Changes the language from the dropdown or the main menu and checks the saved CurrentLanguage,
 * the dropdown, and the texts and fonts. Index 0 is English, 1 Japanese, 2 Spanish and 3 German.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void ChosenLanguageIsSavedAndEveryTextFollows()
    {
        Menu();
        Assert.Equal("English", PlayerPrefs.GetString("CurrentLanguage"));

        // The stub Dropdown fires onValueChanged only when the value changes, so moving from 0 to
        // 2 saves Spanish.
        Play("LanguageDropdown value 2");
        Assert.Equal("Spanish", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal("Bienvenido, soldier!", TextOf("WelcomeText"));

        Play("MainMenu SetLanguage Japanese");
        Assert.Equal("Japanese", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal(1, Get<Dropdown>("LanguageDropdown").value);
        Assert.Equal("JapaneseFont", Get<Text>("TitleText").font.name);
    }

    [Fact]
    public void SavedLanguageIsAppliedAtStart()
    {
        PlayerPrefs.SetString("CurrentLanguage", "German");
        Menu();
        Assert.Equal("Willkommen, soldier!", TextOf("WelcomeText"));
        Assert.Equal(3, Get<Dropdown>("LanguageDropdown").value);
    }

    [Fact]
    public void UnknownDropdownIndexSavesEnglish()
    {
        Menu();
        // Spanish comes first so the fallback to English is a real change; index 20 also puts the
        // dropdown back to 0.
        Play("LanguageDropdown value 2", "LanguageDropdown value 20");
        Assert.Equal("English", PlayerPrefs.GetString("CurrentLanguage"));
        Assert.Equal(0, Get<Dropdown>("LanguageDropdown").value);
        Assert.Equal("Welcome, soldier!", TextOf("WelcomeText"));
    }

    [Fact]
    public void MissingTranslationFallsBackToTheTextAndFont()
    {
        Menu();
        // Japanese comes first so the return to the Latin font can be seen.
        Play("MainMenu SetLanguage Japanese", "MainMenu SetLanguage French");
        Assert.Equal("Welcome, soldier!", TextOf("WelcomeText"));
        Assert.Equal("LatinFont", Get<Text>("TitleText").font.name);
    }

    [Fact]
    public void SetArgFormatsTheTranslationAgain()
    {
        Menu();
        Play("LanguageDropdown value 2", "WelcomeText SetArg Alice 0");
        Assert.Equal("Bienvenido, Alice!", TextOf("WelcomeText"));
    }
}
