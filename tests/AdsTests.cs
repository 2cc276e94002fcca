using System.Collections.Generic;
using AdsManagerManual;
using Billing;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void AdsManagerStartsEveryNetworkOnceAndShowsTheBannerInTheMenuOnly()
    {
        Boot();
        // Kept from before the level load. The scene loader destroys every root not kept across
        // loads, so finding this same object afterwards, and only one of it, shows it survived and
        // no second copy was built.
        var ads = AdsManager.Instance;
        Play("wait 2.2");
        string printed = Printed();
        Assert.Contains("AdMob: started", printed);
        Assert.Contains("Unity Ads: started", printed);
        Assert.Contains("Chartboost: started", printed);
        Assert.Contains("AdMob: banner shown", printed);

        Play("MainMenu Play", "MissionsScreen SelectedMission 0", "LevelsScreen SelectedLevel 1", "LevelsScreen LoadLevel");
        Assert.Contains("AdMob: banner hidden", Printed());
        Assert.Same(ads, Object.FindObjectsOfType<AdsManager>()[0]);
        Assert.Single(Object.FindObjectsOfType<AdsManager>());

        Play("AdsManager UpdateAnalytics Custom");
        Assert.True(Logged("Custom"));
    }

    [Fact]
    public void EachScreenTriesTheNetworksInItsOwnOrder()
    {
        Menu();
        Chartboost.MakeReady();
        Advertisement.MakeReady();
        // Both networks are ready, and the output is cleared first, so the show seen next is the
        // one the settings screen chose.
        Printed();
        Play("AdsManager OnSettingScreen");
        Assert.Contains("Chartboost: interstitial shown", Printed());

        // Unity Ads is still ready from before, because only its Show clears that. Both networks
        // are ready again, and the level-complete screen picks Unity Ads while Chartboost stays
        // cached.
        Chartboost.MakeReady();
        Play("AdsManager OnLevelCompleted");
        Assert.Contains("Unity Ads: video shown", Printed());
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
    }

    [Theory]
    [InlineData(ShowResult.Finished, "Great! You have rewarded 100 Cash Successfully.")]
    [InlineData(ShowResult.Skipped, "Sorry! Your rewarded of 100 Cash has been skipped.")]
    public void RewardedVideoReportsItsResultInADialog(ShowResult result, string message)
    {
        Menu();
        // The stub hands this result to the show's callback, so Finished and Skipped each lead to
        // their own message.
        Advertisement.MakeReady(result);
        Play("AdsManager ShowRewardedManual");
        Assert.Equal("Rewarded Video", TextOf("DialogueTitle"));
        Assert.Equal(message, TextOf("DialogueMessage"));

        Play("DialogueManager CloseDialogueBox");
        Assert.False(Shown("DialogueBox"));
    }

    [Fact]
    public void AdmobVideoReportsOnlyItsRewardThenCloses()
    {
        Menu();
        RewardBasedVideoAd.Instance.MakeReady();
        var results = new List<RewardedVideoResult>();
        // The stub's Show raises OnAdRewarded and then OnAdClosed, so a single Completed means
        // closing adds no second result. The listener is removed right after because the event is
        // static and would outlive the test.
        AdsManager.OnRewardedVideo listener = (type, result, value) => results.Add(result);
        AdsManager.rewardedVideoCallBack += listener;
        Play("AdsManager ShowRewardedManual");
        AdsManager.rewardedVideoCallBack -= listener;
        Assert.Equal(new[] { RewardedVideoResult.Completed }, results);
        Assert.Equal("Great! You have rewarded 100 Cash Successfully.", TextOf("DialogueMessage"));
        Assert.False(AdsManager.Instance.isRewardBaseLoaded());
    }

    [Fact]
    public void NoVideoSaysSo()
    {
        Menu();
        Play("AdsManager ShowRewardedManual");
        Assert.Equal("Sorry", TextOf("DialogueTitle"));
        Assert.Equal("Video is not available right now.", TextOf("DialogueMessage"));

        // The manual call that found no video reports no later, unrelated video.
        Play("DialogueManager CloseDialogueBox");
        Advertisement.MakeReady();
        Play("AdsManager ShowRewardedVideo Cash 50");
        Assert.False(Shown("DialogueBox"));
    }

    [Fact]
    public void UnpaidRemoveAdsLeavesTheAdsOn()
    {
        Menu();
        // Two presses are made without payment. Each press logs the purchase event, giving a count
        // of two, yet AdsPurchased stays 0.
        Play("MainMenu RemoveAds remove_ads", "MainMenu RemoveAds remove_ads");
        Assert.True(Logged("RemoveAdsPress"));
        Assert.Equal(2, Analytics.events.FindAll(e => e == "AdsPurchased_remove_ads").Count);
        Assert.Equal(0, PlayerPrefs.GetInt("AdsPurchased"));
        Assert.False(Shown("DialogueBox"));
        // Printed was not emptied in this test, so this check covers all output since the test
        // began.
        Assert.DoesNotContain("banner hidden", Printed());
    }

    [Fact]
    public void PaidRemoveAdsHidesTheBannerAndTheNextStartSetsUpNoAds()
    {
        Menu();
        BillingStore.MarkPaid("remove_ads");
        Printed();
        Play("MainMenu RemoveAds remove_ads");
        Assert.Equal(1, PlayerPrefs.GetInt("AdsPurchased"));
        Assert.Contains("AdMob: banner hidden", Printed());
        Assert.Equal("You have successfully purchased remove_ads", TextOf("DialogueMessage"));

        // The engine restarts, but in this test only the GameTest constructor deletes PlayerPrefs,
        // so the saved AdsPurchased of 1 carries into the second start. Exit asks Chartboost for
        // an ad when ads are on, so no Chartboost line means nothing was set up.
        EngineLoop.Reset();
        Menu();
        Play("MainMenu Exit");
        string printed = Printed();
        Assert.DoesNotContain("started", printed);
        Assert.DoesNotContain("banner", printed);
        Assert.DoesNotContain("Chartboost", printed);
    }
}
