// Stand-in for the ad service (no ad is shown): a rewarded video counts as watched and its reward is
// granted through the game's own code; the other calls write what the service would show.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public enum RewardType { Coins, DoubleReward, Unlock }
public enum ReachedPage { Menu, LevelComplete }

public class AdsManager : Service<AdsManager>
{
    public class Product { public string id; }

    /// <summary>0 no ads, 1 unlock all vehicles, 2 to 5 the coin packs.</summary>
    public Product[] productIds = new[] { "noads", "unlockallvehicles", "coinpack1", "coinpack2", "coinpack3", "coinpack4" }
        .Select(id => new Product { id = id }).ToArray();
    public int[] shareLevels = { 2 }, rateLevels = { 3 };
    public bool IsRated;
    public string rateMessage = "Enjoying the ride? Rate the game for a bonus!";
    public string shareMessage = "Share the game with your friends for a bonus!";
    public int rateBonus = 500, shareBonus = 500, videoReward = 500;
    public float levelCompleteAdDelay = 1f;

    public void ShowRewardedVideo(RewardType type)
    {
        print("[ads] rewarded video watched: " + type);
        if (type == RewardType.Coins)
        {
            GameManager.AddCash(videoReward);
        }
        if (type == RewardType.DoubleReward)
        {
            GameManager.AddCash(LevelComplete.DoubleCash);
            LevelComplete.instance.DoubleRewardButton.GetComponent<Button>().interactable = false;
        }
        if (type == RewardType.Unlock)
        {
            GameManager.DecVideoCount(VehicleSelector.instance._selected.name);
        }
    }

    public void RateGame()
    {
        IsRated = true;
        print("[ads] store page opened to rate the game");
    }

    public void ShowMoreGames() => print("[ads] more games page");

    public void SetStatusWithDelay(ReachedPage page, float delay, int pathNo) =>
        print("[ads] interstitial on " + page + " after " + delay + " s (path " + pathNo + ")");
}
