/*
 * Calls GameManager's rules directly, without the UI: vehicle costs, lock state, the video
 * countdown, cash deductions, the unlock list and path wrapping.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
    [Fact]
    public void GameManagerCostsLocksAndCash()
    {
        Assert.Equal(-1, GameManager.GetVehicleCost("Car12"));
        Assert.Equal(5000, GameManager.GetVehicleCost("Car4"));
        Assert.True(new[] { "Car1", "Bike1", "Bike4" }.All(GameManager.IsVUnLocked));
        Assert.False(GameManager.IsVUnLocked("Car2"));
        // Three videos unlock Car2.
        for (int i = 0; i < 3; i++) GameManager.DecVideoCount("Car2");
        Assert.True(GameManager.IsVUnLocked("Car2"));

        GameManager.AddCash(100);
        // A deduction larger than the balance is refused, so 100 remains.
        GameManager.DeductCash(150);
        Assert.Equal(100, GameManager.GetAvailableCash());

        GameManager.UnLockVehicle("Car5");
        GameManager.UnLockVehicle("Car5");
        // Unlocking twice keeps a single Car5 entry, and the list holds 50 entries.
        Assert.Single(GameManager.GetVlocks(), "Car5");
        Assert.Equal(50, GameManager.GetVlocks().Length);
        GameManager.UnlockAllVehicles();
        Assert.True(new[] { "Car11", "Bike10" }.All(GameManager.IsVUnLocked));
    }

    [Fact]
    public void PathsWrapToOneToFiveAfterPathEight()
    {
        PlayerPrefs.SetInt("PathNo", 8);
        // The wait runs the startup frames first. After path 8, LoadNextPath picks a path from 1
        // to 5.
        Wait(0.1f);
        new GameObject("Level").AddComponent<LevelComplete>().LoadNextPath();
        Assert.InRange(PlayerPrefs.GetInt("PathNo"), 1, 5);
    }
}
