/*
 * Shows the level-complete panel. On enable it pops in its elements, banks a reward of random
 * level cash plus coin cash, fills the cash labels, schedules an ad and listens for later cash
 * changes. Next shows share or rate popups configured for the current PathNo; otherwise it
 * advances PathNo and reloads the scene. DoubleCash keeps the level portion for the double reward.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {
	public static LevelComplete instance;
	public GameObject[] anims;
	public Text LevelCash,CollectedCash , TotalCash ,AllCashText;

	public static int DoubleCash;

	public GameObject DoubleRewardButton;


	void OnEnable(){

		#region Coin
		float delay = 0;

		for (int k = 0; k < anims.Length; k++) {
			
			iTween.ScaleFrom (anims [k], iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));


			delay += 0.15f;
		}

		// The integer Random.Range excludes its maximum, so this yields 500 to 999.
		int Lvlcash = Random.Range (500, 1000);
		// For example, 20 coins give 100, and with 700 level cash the total is 800.
		int collectcash = CoinCollect.CoinCount * 5;
		int TotCash = Lvlcash + collectcash;



		LevelCash.text = Lvlcash.ToString ();
		CollectedCash.text = collectcash.ToString ();
		TotalCash.text = TotCash.ToString ();

		// Cash is added before subscribing below, so CashUpdated does not fire for this reward,
		// and the label is set directly instead.
		GameManager.AddCash (TotCash);

		int avcash = GameManager.GetAvailableCash ();

		AllCashText.text = avcash.ToString ();

		// Only the random level cash is kept, not the coin portion.
		DoubleCash = Lvlcash;
		#endregion

		AdsManager.Instance.SetStatusWithDelay (ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay, PlayerPrefs.GetInt("PathNo"));

	
		GameManager.coinsupdated +=CashUpdated;

		// The double-reward button is made clickable again each time the panel shows.
		DoubleRewardButton.GetComponent<Button>().interactable=true;
	
	}

	void Start(){
		// This is assigned in Start, so instance is null before the first frame.
		instance =this;
	}
	void OnDisable(){
		GameManager.coinsupdated -=CashUpdated;
	}

	public void OnMoreGames(){
		AdsManager.Instance.ShowMoreGames ();
	}

	//in-app purchase

	public void OnUnlockAllVehiclesClick(){
		if(PlayerPrefs.GetInt ("AudioStatus") == 0)	
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		
		Purchaser.Instance.BuyProductID (1);
	}

	public void OnFreeCashClick(){
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);

	}
	
	public void OnNextClick(){
		if(PlayerPrefs.GetInt ("AudioStatus") == 0)	
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		
		bool showedPopup=false;
		// Neither loop breaks, so both a share and a rate popup can open. When either opens, the
		// next path is not loaded here.
		foreach(int i in AdsManager.Instance.shareLevels)
		{
			if(i==PlayerPrefs.GetInt("PathNo"))
			{
				UIChecker.obj.ShowSharePopup ();
				showedPopup = true;
			}
		}
		foreach (int i in AdsManager.Instance.rateLevels) {
			if (i == PlayerPrefs.GetInt ("PathNo") && !AdsManager.Instance.IsRated) {
				UIChecker.obj.ShowRatePopup ();
				showedPopup = true;
			}
		}
		if (!showedPopup) {
			LoadNextPath ();
		}
	}

	public void LoadNextPath(){
		PlayerPrefs.SetInt ("PathNo", PlayerPrefs.GetInt ("PathNo") + 1);
		print (PlayerPrefs.GetInt ("PathNo") + "PlayerPrefsValueOnNextClick");
		// For example, PathNo 8 becomes 9 and is replaced with a random 1 to 5, since the maximum
		// of 6 is excluded.
		if (PlayerPrefs.GetInt ("PathNo") >= 9) {
			PlayerPrefs.SetInt ("PathNo",Random.Range(1,6));
		}
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void OnFacebookShareClick(){
		FacebookHandler.Instance.Share ();

	}
	public void OnRetryClick(){
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
	}

	public void On2XRewardClick(){
		

		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
	}

	void CashUpdated(int cash)
	{
		AllCashText.text = GameManager.GetAvailableCash ().ToString ();
	}

}
