/*
 * Runs the store panel for the no-ads and unlock-all purchases, which use product indexes 0 and 1.
 * Start sets the static instance and fills both price labels from PlayerPrefs, falling back to
 * BUY.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Store : MonoBehaviour
{
  public  static Store instance;
  public Text AllVehCost;
  public Text NoadsCost;

  void Start()
  {
   instance = this;
   // The labels are filled only in Start, so a price saved later shows only after the component is
   // created again.
   NoadsCost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id,"BUY");
   AllVehCost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id,"BUY");
  }

  public void OnFreeCashClick()
  {

  AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
  }
  public void NoAddsBuy() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(0);
  }
  public void UnLockAllVehiclesBuy() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(1);
  }
  public void CloseClick()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    // Refreshes the menu cash label on close so that coins from a rewarded video show; this needs
    // Menu.instance to be set.
    Menu.instance.CoinsUpdateMenu();
      gameObject.SetActive(false);
  }
}
