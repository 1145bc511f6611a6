/*
 * Runs the coin-pack shop panel. Each time it is enabled it fills four price labels from
 * PlayerPrefs strings keyed by the product ids at indexes 2 to 5 of the AdsManager list, showing
 * BUY when nothing is stored. Each pack button plays a click if sound is on and asks Purchaser to
 * buy the product at the same index, so each label stays paired with its purchase. The free-cash
 * button requests a rewarded coin video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
  public Text pack1cost;
  public Text pack2cost;
  public Text pack3cost;
  public Text pack4cost;
  void  OnEnable()
  {
    // Indexes 0 and 1 belong to the Store panel, so the packs here start at 2.
    pack1cost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id,"BUY");
    pack2cost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id,"BUY");
    pack3cost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[4].id,"BUY");
    pack4cost.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[5].id,"BUY");

  }
  public void CloseClick()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    UIChecker.obj.CloseShop();
  }

  public void OnPack1Click() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(2);
  }
  public void OnPack2Click() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(3);
  }
  public void OnPack3Click() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(4);
  }
  public void OnPack4Click() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Purchaser.Instance.BuyProductID(5);
  }


  public void OnFreeCashClick() {
if(PlayerPrefs.GetInt("AudioStatus")==0)
{
  HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
}
    AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
  }
}
