/*
 * Shows either a rate or a share prompt, chosen by the static israte flag, with message text from
 * AdsManager. Clicking rate or share waits 1 s. It grants the matching bonus only if the device
 * reports some network reachability and then updates the level-complete cash label. It then closes
 * and calls LoadNextPath whether or not cash was added.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateNShare : MonoBehaviour
{

  public GameObject rate, share;
  public Text ratetext,sharetext;
  public static bool israte=false;
  void OnEnable()
  {
    if(israte)
    {
      rate.SetActive(true);
      ratetext.text = AdsManager.Instance.rateMessage.ToString();
    }
    else {
      share.SetActive(true);
      sharetext.text = AdsManager.Instance.shareMessage.ToString();
    }
  }
  public void OnRateClick()
  {

      AdsManager.Instance.RateGame();
      Invoke("AddcashToRate",1f);
  }

  public void OnShareClick()
  {

      FacebookHandler.Instance.Share();
      Invoke("AddcashToShare",1);
  }
  public void OnCloseClick()
  {
    rate.SetActive(false);
    share.SetActive(false);
    // Both panels are hidden before the next path loads, whichever one was open.
    LevelComplete.instance.LoadNextPath();
  }

  public void AddcashToRate()
  {
    if(Application.internetReachability != NetworkReachability.NotReachable)
    {
    GameManager.AddCash(AdsManager.Instance.rateBonus);
    LevelComplete.instance.AllCashText.text = GameManager.GetAvailableCash().ToString();
  }
    OnCloseClick();
  }

  public void AddcashToShare()
  {
    if(Application.internetReachability != NetworkReachability.NotReachable)
    {
    GameManager.AddCash(AdsManager.Instance.shareBonus);
    LevelComplete.instance.AllCashText.text = GameManager.GetAvailableCash().ToString();
  }
      OnCloseClick();
  }
}
