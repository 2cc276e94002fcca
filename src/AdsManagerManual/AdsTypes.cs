/*
 * Declares the enums for ad rewards, rewarded video outcomes and ad platforms.
 */
namespace AdsManagerManual
{
    public enum RewardType
    {
        Cash
    }

    public enum RewardedVideoResult
    {
        Completed,
        Skipped,
        Failed
    }

    public enum AdsPlatform
    {
        Admob,
        Unity,
        Chartboost
    }
}
