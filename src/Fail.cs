/*
 * Runs the level-fail panel. On enable it fades in a black background through iTween callbacks to
 * SetAlp, and it hides social reward buttons whose PlayerPrefs flag is already set. If UIChecker's
 * LevelFail object is active, it also staggers pop-in animations and keeps the cash label current
 * through GameManager.coinsupdated, unsubscribing on disable. Button handlers play a click sound
 * when AudioStatus is 0, then reload the scene, load Menu, respawn through GameFlow or request
 * rewarded videos. The YouTube, Facebook and Twitter handlers save their flag and grant 500 cash
 * only when a network is reachable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fail : MonoBehaviour {

	public Image blackbg;
	public static Fail instance;
	public Text CashText;
	public GameObject[] comps;
	public GameObject[] SocialButtons;
	public GameObject[] anims;

	void OnEnable() {
		// Tweens a value from 0 to 1 over half a second and passes each step to SetAlp by name, so
		// the background alpha rises with it.
		iTween.ValueTo (gameObject,iTween.Hash("from",0,"to",1,"onupdate","SetAlp","time",0.5));
		float delay = 0;
		if (PlayerPrefs.HasKey ("HTRYouTube")) {
			// A zero scale hides an already claimed button while it stays active. Indices 0 to 3
			// are checked against the YouTube, Facebook, Insta and Twitter flags.
			SocialButtons [0].transform.localScale = Vector3.zero;
		}
		if (PlayerPrefs.HasKey ("HTRFacebook")) {
			SocialButtons [1].transform.localScale = Vector3.zero;
		}
		if (PlayerPrefs.HasKey ("HTRInsta")) {
			SocialButtons [2].transform.localScale = Vector3.zero;
		}
		if (PlayerPrefs.HasKey ("HTRTwitter")) {
			SocialButtons [3].transform.localScale = Vector3.zero;
		}
		if (UIChecker.obj.LevelFail.activeInHierarchy) {
			for (int k = 0; k < anims.Length; k++) {
				// Each element waits 0.15 s longer than the one before it, so delays run 0, 0.15,
				// 0.30 and so on.
				iTween.ScaleFrom (anims [k], iTween.Hash ("x", 0, "y", 0, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
				delay += 0.15f;
			}
			// This is added on every enable that reaches here and removed in OnDisable, so at most
			// one handler stays attached per shown panel.
			GameManager.coinsupdated += AddSocialCash;

			// anims needs at least five entries. Element 4 punches its x scale in a loop, starting
			// after one second.
			iTween.PunchScale (anims[4].gameObject, iTween.Hash ("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f,"delay",1,"islocal",true));

			CashText.text = GameManager.GetAvailableCash ().ToString ();


		}

	}

	public void OnDisable(){
		// When LevelFail was inactive nothing was added, and removing a handler that was never
		// added is a no-op for C# events.
		GameManager.coinsupdated -= AddSocialCash;
	}


	public void OnStoreClick(){



	}

	public void AddSocialCash(int n){
		// The passed count is ignored, and the label is re-read from the saved balance.
		CashText.text = GameManager.GetAvailableCash ().ToString ();
	}

	void Start(){
		// This is set in Start, so instance stays null until the object's first frame.
		instance = this;
	}


	/// <summary>
	/// iTween calls this by the string "SetAlp", so renaming it silently stops the fade.
	/// </summary>
	void SetAlp(float val){
		Color c = blackbg.color;
		c.a = val;
		blackbg.color = c;
	}


	public void OnReplayClick()
	{
		// GetInt returns 0 for a missing key, so the click sound plays by default until
		// AudioStatus is saved as something else.
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
			}
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);

	}
	public void OnHomeClick()
	{  
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		SceneManager.LoadScene ("Menu");

	}
	public void RespawnClick(){
		// With no braces, only the unmute line depends on AudioStatus, and the respawn steps
		// always run.
		if(PlayerPrefs.GetInt ("AudioStatus") == 0)	
		HillTopAudio.instance.MenuBG.mute = false;
		UIChecker.obj.Respawn.SetActive (false);
		GameFlow.instance.RespawnClick ();
	}
	public void RespawnCloseClick(){  
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		// Closing the respawn offer falls back to the level-fail panel.
		UIChecker.obj.ShowLevelFail ();
	}

	public void OnFreeCashClick(){
		
		AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);

	}

	public void OnMoreGamesClick(){
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
		}
		AdsManager.Instance.ShowMoreGames();

	}

	public void YouTube(){
		SocialButtonEvents.Instance.Subscribe ();
		// Subscribe is called whatever the connection state. The flag and the 500 cash apply only
		// with some reachability, so offline the button stays available to retry.
		if (Application.internetReachability != NetworkReachability.NotReachable) {

			PlayerPrefs.SetInt ("HTRYouTube", 1);
			GameManager.AddCash (500);
			SocialButtons [0].gameObject.SetActive (false);
		}
	}
	public void Facebook(){
		SocialButtonEvents.Instance.LikeGame ();
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			PlayerPrefs.SetInt ("HTRFacebook", 1);
			GameManager.AddCash (500);
			SocialButtons [1].gameObject.SetActive (false);
		}
	}
	public void Insta(){
		// This sets the flag and hides the button without checking the network or adding cash.
		PlayerPrefs.SetInt ("HTRInsta", 1);
		SocialButtons [2].gameObject.SetActive (false);
	}
	public void Twitter(){
		SocialButtonEvents.Instance.Follow ();
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			GameManager.AddCash (500);
			PlayerPrefs.SetInt ("HTRTwitter", 1);
			SocialButtons [3].gameObject.SetActive (false);

		}
	}

	public void LCRetry(){
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);

	}
	public void LCNext(){
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}
		SceneManager.LoadScene (SceneManager.GetActiveScene ().name);

	}
	public void LCReward(){   
		if (PlayerPrefs.GetInt ("AudioStatus") == 0)
		{
			HillTopAudio.instance.OnButtonClick (HillTopAudio.instance.ButtonClick);
		}

	}
}
