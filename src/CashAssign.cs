/*
 * Drives the vehicle shop buttons: buying unlocks the selected vehicle when available cash covers
 * its cost, otherwise it opens the shop; the other button requests a rewarded unlock video.
 */
using UnityEngine;
using UnityEngine.UI;
public class CashAssign : MonoBehaviour {
	public Text vehiclecost;
	public Text videocount;
	public Text coinsavailable;
    void Start () {
	
	}

	 public void OnBuyClick()
    {       
		// Equal cash is enough, so 500 cash against a 500 cost still buys.
		if(GameManager.GetAvailableCash()>=GameManager.GetVehicleCost(VehicleSelector.instance._selected.name))
        {
            GameManager.DeductCash(GameManager.GetVehicleCost(VehicleSelector.instance._selected.name));
            GameManager.UnLockVehicle(VehicleSelector.instance._selected.name);
        }
        else
        {
            UIChecker.obj.ShowShop();
        }
      
    }

    public void OnWatchVideoToUnlockClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
    }
}
