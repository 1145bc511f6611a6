/*
 * Runs the main menu. Start decides whether the daily-bonus panel shows, pops UI elements in with
 * staggered iTween scale animations, and starts menu music. It also syncs the sound icons from the
 * AudioStatus preference, where 0 means sound on and 1 means off. Button handlers open and close
 * the shop, store and settings panels. StartClick chains timed Invoke calls that play a sound,
 * show the loading panel and load the INGAME scene asynchronously. The static instance lets other
 * panels refresh the cash label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
  public GameObject[] anims;
  public GameObject[] DailyBonusObjs;

  public GameObject CameraObj;
  public GameObject SettingsBg;
  public GameObject SFXON, SFXOFF;
  public GameObject Store;
  public GameObject Loading;
  public GameObject Shop;
  public GameObject MoreGameParent;
  public float SpeedRot;

  public Text TotalCashText;
  public static Menu instance;
  public Animator a;
  public Quaternion AnimFlip;
  public GameObject DailyBonusObj;

  void Start()
  {
    // GetInt returns 0 for a key that was never saved, so on a first run the bonus panel is shown.
    if(PlayerPrefs.GetInt("DailyBonusCount") == 0)
    {
      DailyBonusObj.SetActive(true);
    } else {
      // Otherwise the panel opens only once the elapsed value from DailyBonus reaches 24.00; that
      // value is also kept in TimeVal.
      DailyBonus.TimeVal = DailyBonus.GetTimeDifference();
      if(DailyBonus.TimeVal >= 24.00)
      {
        DailyBonusObj.SetActive(true);
      }
    }

    // Each bonus element grows from zero scale, starting 0.15 s after the one before it; with
    // three elements the delays are 0, 0.15 and 0.3 s.
    if(DailyBonusObj.activeInHierarchy)
    {
      float delay = 0f;
      for (int i = 0; i < DailyBonusObjs.Length; i++)
      {
        iTween.ScaleFrom(DailyBonusObjs[i],iTween.Hash("x",0,"y",0, "time",0.5,"delay",delay, "easeType", iTween.EaseType.easeOutBack));
        delay += 0.15f;
      }
    }


    instance=this;
    // Keeps the animator's starting rotation so that StartClick can reset the character to it
    // before firing the Yes trigger.
    AnimFlip = a.gameObject.transform.rotation;
    // Loops a 1.2 s horizontal punch on the more-games button, starting after a 1 s delay.
    iTween.PunchScale(MoreGameParent,iTween.Hash("x",0.3f, "looptype", iTween.LoopType.loop, "time",1.2f,"delay",1, "islocal", true));
      if(PlayerPrefs.GetInt("AudioStatus")==0)
      {
        HillTopAudio.instance.BGMusic(HillTopAudio.instance.MenuClip);
        HillTopAudio.instance.MenuBG.mute=false;
      }
    CoinsUpdateMenu();
    // Pause sets the time scale to 0, so it is reset here; tweens and Invoke delays on the menu
    // need it after returning from a paused game.
    Time.timeScale = 1;
    if(AdsManager.Instance)
    {   AdsManager.Instance.SetStatusWithDelay(ReachedPage.Menu, 2.5f, 0);
    }
    AudioStatus();
    Screen.sleepTimeout =SleepTimeout.NeverSleep;

  }
  /// <summary>
  /// Reads the total from GameManager; the shop and store call this on close so that new coins
  /// appear.
  /// </summary>
  public void CoinsUpdateMenu()
  {
    TotalCashText.text = GameManager.GetAvailableCash().ToString();
  }
  public void ShopClose()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
        HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Shop.SetActive(false);
    CoinsUpdateMenu();
  }
  void OnEnable()
  {
    // Pops the anims elements in each time the menu is enabled, using the same 0.15 s stagger as
    // the bonus panel.
    float delay = 0f;
    for (int i = 0; i < anims.Length; i++)
    {
      iTween.ScaleFrom(anims[i],iTween.Hash("x",0,"y",0, "time",0.5,"delay",delay, "easeType", iTween.EaseType.easeOutBack));
      delay += 0.15f;
    }
  }
  void Update()
  {
    if(Input.GetMouseButtonDown(0))
    {
      print(DailyBonus.TimeVal + ("ValueOfTime"));
    }
    // Spins the camera about world Y by SpeedRot degrees per frame, so the turn rate follows the
    // frame rate.
    CameraObj.transform.eulerAngles+=new Vector3(0,SpeedRot,0 );
    if(Input.GetKeyDown(KeyCode.Space))
    {
      PlayerPrefs.DeleteKey("PathNo");
      print(PlayerPrefs.GetInt("PathNo"));
    }
    if(Input.GetKeyDown(KeyCode.E))
    {
      PlayerPrefs.SetInt("Path",PlayerPrefs.GetInt("Path")+1);
      print(PlayerPrefs.GetInt("Path"));
    }
  }
  /// <summary>
  /// After a tap the timeline runs as follows. At 0.5 s the Yes sound plays. At 1.2 s GameProgress
  /// runs, and its coroutine waits 0.7 s more, so the scene load begins near 1.9 s. At 1.5 s the
  /// loading panel appears. Menu music is muted at once.
  /// </summary>
  public void StartClick()
  {
    a.transform.rotation = AnimFlip;
    print(a.gameObject.transform.eulerAngles);
    a.SetTrigger("Yes");
    Invoke("YesSoundDelay",0.5f);
    Invoke("GameProgress",1.2f);
    Invoke("Load",1.5f);
    VolumeMute();
  }
  public void YesSoundDelay()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.YesSound);
    }
  }
  public void Load()
  {
    Loading.SetActive(true);
  }
  public void VolumeMute()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
     HillTopAudio.instance.MenuBG.mute = true;
    }
  }
  public void ShopClick()
  {
    Shop.SetActive(true);
  }
  IEnumerator SceneProgress()
  {
    yield return new WaitForSeconds(0.7f);
    // While activation is held off, Unity stops progress at 0.9. The loop then allows activation
    // and yields one frame per check until isDone.
    AsyncOperation sync =  SceneManager.LoadSceneAsync("INGAME" ,LoadSceneMode.Single);
			sync.allowSceneActivation = false;
			 while (sync.isDone == false)
			     {
			          // check if the load has finished
			             if (sync.progress >= 0.9f)
			                 {
			                      sync.allowSceneActivation = true;
			                }
			            //Wait until we are done loading the Scene
            yield return null;
       }
  }
  void GameProgress()
  {
    StartCoroutine("SceneProgress");
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
  }
  public void Settings()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    // Works as a toggle: it scales the panel in from zero, or hides it if it is already open.
    if(SettingsBg.activeInHierarchy==false)
    {
      SettingsBg.SetActive(true);
      print("Settings");
      iTween.ScaleFrom(SettingsBg,iTween.Hash("x",0,"y",0, "time",0.5f));
    } else {
      SettingsBg.SetActive(false);
    }
  }
  /// <summary>
  /// The icon that is showing, not the saved preference, decides the direction. If SFXON is shown,
  /// the click saves 1, sets AudioListener.volume to 0 and mutes the menu sources. Otherwise it
  /// saves 0, restores volume 1 and restarts the menu music.
  /// </summary>
  public void SFXONOFF()
  {
    if(SFXON.activeInHierarchy==true)
    {
      PlayerPrefs.SetInt("AudioStatus",1);
      AudioListener.volume = 0;
      print("SFXOn"+PlayerPrefs.GetInt("AudioStatus"));
      SFXON.SetActive(false);
      SFXOFF.SetActive(true);
      HillTopAudio.instance.MenuBG.mute = true;
      HillTopAudio.instance.ButtonClickSource.mute = true;
    }
    else
    {
      PlayerPrefs.SetInt("AudioStatus",0);
      AudioListener.volume = 1;
      print("SFXOFF"+PlayerPrefs.GetInt("AudioStatus"));
      HillTopAudio.instance.MenuBG.mute = false;
      HillTopAudio.instance.ButtonClickSource.mute = false;
      HillTopAudio.instance.BGMusic(HillTopAudio.instance.MenuClip);
      SFXOFF.SetActive(false);
      SFXON.SetActive(true);
    }
  }
  /// <summary>
  /// Sets the icons from the preference; a value other than 0 or 1 leaves them as placed in the
  /// scene.
  /// </summary>
  public void AudioStatus()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      print("0");
      SFXOFF.SetActive(false);
      SFXON.SetActive(true);
    }
    if(PlayerPrefs.GetInt("AudioStatus")==1)
    {
      print("1");
      SFXON.SetActive(false);
      SFXOFF.SetActive(true);
    }
    // The icon set above decides: with sound off (SFXON hidden) these menu sources are muted, with
    // sound on they play.
    if(SFXON.activeInHierarchy==false)
    {
      print("SFXOn"+PlayerPrefs.GetInt("AudioStatus"));
      HillTopAudio.instance.MenuBG.mute = true;
      HillTopAudio.instance.ButtonClickSource.mute = true;
    }
    else
    {
      print("SFXOFF"+PlayerPrefs.GetInt("AudioStatus"));
      HillTopAudio.instance.MenuBG.mute = false;
      HillTopAudio.instance.ButtonClickSource.mute = false;
    }
  }

  public void Home()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    // Reloading the Menu scene runs Start again, so the daily bonus is checked afresh.
    SceneManager.LoadScene("Menu");
  }
  public void SettingsClose()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
        HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    SettingsBg.SetActive(false);
  }
  public void StoreClick()
  {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Store.SetActive(true);
    // The store scales in from zero over 0.5 s each time it opens.
    iTween.ScaleFrom(Store,iTween.Hash("x",0,"y",0, "time",0.5f));
  }
  public void MoreGames() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    AdsManager.Instance.ShowMoreGames();
  }
}
