using UnityEngine;

/// <summary>
/// Opens and closes the pages of the level: coin shop, level complete, respawn, level fail and the
/// rate or share popup.
/// </summary>
public class UIChecker : MonoBehaviour
{
    public static UIChecker obj;
    public GameObject Shop;
    public GameObject LevelComplete;
    public GameObject LevelFail;
    public GameObject Respawn;
    public GameObject RateNSharePopup;

    void Awake()
    {
        obj = this;
    }

    public void ShowShop()
    {
        Shop.SetActive(true);
    }

    public void CloseShop()
    {
        Shop.SetActive(false);
    }

    public void ShowLevelComplete()
    {
        LevelComplete.SetActive(true);
    }

    public void ShowRespawn()
    {
        Respawn.SetActive(true);
    }

    public void ShowLevelFail()
    {
        Respawn.SetActive(false);
        LevelFail.SetActive(true);
    }

    public void ShowSharePopup()
    {
        RateNShare.israte = false;
        RateNSharePopup.SetActive(true);
    }

    public void ShowRatePopup()
    {
        RateNShare.israte = true;
        RateNSharePopup.SetActive(true);
    }
}
