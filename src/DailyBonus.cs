/*
 * Runs a seven-step daily cash reward whose progress is kept in PlayerPrefs under
 * "DailyBonusCount". OnEnable reads that count and enables and animates the one claim button for
 * the current step. A button's click calls clickNo with its step index, which stores the claim
 * time, advances the count, credits cash, refreshes the menu coins, hides the bonus panel and
 * shows a toast. GetTimeDifference is static and reads only PlayerPrefs, so it can be called
 * without an instance to get the hours since the last stored claim.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour
{
    /// <summary>
    /// Local time of the latest claim made through this instance; written only by StartTimer.
    /// </summary>
    public DateTime SystemTime;
    public static double TimeVal;
    public static bool CanDailyBonusOn;
    /// <summary>
    /// Amount from the most recent claim, passed into the toast text.
    /// </summary>
    int cashAdded;
    [SerializeField]
    string toastString = "{0} Cash added successfully";
    /// <summary>
    /// Indexed by step 0 to 6; OnEnable needs seven entries once the count reaches 6, or the index
    /// goes out of range.
    /// </summary>
    public GameObject[] ClaimButtons;

    /// <summary>
    /// Runs each time the panel is activated. GetInt returns 0 for a missing key, so a new player
    /// starts on the first button. Only the matching button is made interactable here; the others
    /// keep whatever state the scene or earlier claims left them in, and a negative count matches
    /// no branch.
    /// </summary>
    void OnEnable()
    {

        
        if (PlayerPrefs.GetInt("DailyBonusCount") == 0)
        {
            ClaimButtons[0].gameObject.GetComponent<Button>().interactable = true;
            // Loops a punch on local x scale of 0.3; the first button uses a 0.8 s cycle after 0.5
            // s, while the later ones use 1.2 s after 1 s.
            iTween.PunchScale(ClaimButtons[0].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 0.8f, "delay", 0.5f, "islocal", true));
        }
         
        if (PlayerPrefs.GetInt("DailyBonusCount") == 1)
        {
            ClaimButtons[1].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[1].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
        if (PlayerPrefs.GetInt("DailyBonusCount") == 2)
        {
            ClaimButtons[2].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[2].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
        if (PlayerPrefs.GetInt("DailyBonusCount") == 3)
        {
            ClaimButtons[3].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[3].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
        if (PlayerPrefs.GetInt("DailyBonusCount") == 4)
        {
            ClaimButtons[4].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[4].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
        if (PlayerPrefs.GetInt("DailyBonusCount") == 5)
        {
            ClaimButtons[5].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[5].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
        // Uses >= because a claim on the last step still increments the count to 7 and beyond, and
        // this keeps the last button active after that.
        if (PlayerPrefs.GetInt("DailyBonusCount") >= 6)
        {
            ClaimButtons[6].gameObject.GetComponent<Button>().interactable = true;
            iTween.PunchScale(ClaimButtons[6].gameObject.GetComponent<Button>().gameObject, iTween.Hash("x", 0.3f, "looptype", iTween.LoopType.loop, "time", 1.2f, "delay", 1, "islocal", true));
        }
       


    }
    /// <summary>
    /// The time is saved with DateTime.ToString in the current culture's default format, which
    /// GetTimeDifference reads back with DateTime.Parse.
    /// </summary>
    public void StartTimer()
    {
        SystemTime = System.DateTime.Now;
        PlayerPrefs.SetString("DailyBonusTime", SystemTime.ToString());
    }
    public static double GetTimeDifference()
    {
        // With no stored time the default is now, so the result is close to 0 hours. The string
        // form drops fractions of a second.
        DateTime claimTime = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));
        TimeSpan ts = System.DateTime.Now.Subtract(claimTime);
        // For example, a claim stored at 09:00 and a call at 15:30 the next day give 30.5.
        return ts.TotalHours;
    }
    /// <summary>
    /// N is the step index from the clicked button. Each case pays 1000 plus 500 per step, so N = 3
    /// pays 2500. The count is raised by one whatever N is, without being checked against N.
    /// </summary>
    public void clickNo(int N)
    {
        switch (N)
        {
            case 0:

                StartTimer();
                // This new count decides which button OnEnable enables the next time the panel
                // opens.
                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(1000);
                cashAdded = 1000;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[0].gameObject.GetComponent<Button>().interactable = false;
                // Hiding the panel means the next activation runs OnEnable again, which picks the
                // button for the new count.
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 1:

                // The click sound plays only when AudioStatus is 0; case 0 has no such call.
                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }

                StartTimer();

                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(1500);
                cashAdded = 1500;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[1].gameObject.GetComponent<Button>().interactable = false;
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 2:
                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }

                StartTimer();

                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(2000);
                cashAdded = 2000;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[2].gameObject.GetComponent<Button>().interactable = false;
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 3:

                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }

                StartTimer();

                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(2500);
                cashAdded = 2500;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[3].gameObject.GetComponent<Button>().interactable = false;
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 4:

                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }
                StartTimer();
                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(3000);
                cashAdded = 3000;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[4].gameObject.GetComponent<Button>().interactable = false;
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 5:

                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }
                StartTimer();
                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(3500);
                cashAdded = 3500;
                Menu.instance.CoinsUpdateMenu();
                ClaimButtons[5].gameObject.GetComponent<Button>().interactable = false;
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
            case 6:

                if (PlayerPrefs.GetInt("AudioStatus") == 0)
                {
                    HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
                }
                StartTimer();
                PlayerPrefs.SetInt("DailyBonusCount", PlayerPrefs.GetInt("DailyBonusCount") + 1);
                GameManager.AddCash(4000);
                cashAdded = 4000;
                Menu.instance.CoinsUpdateMenu();
                Menu.instance.DailyBonusObj.SetActive(false);
                break;
        }

        // Any N of 6 or below, including negative values that match no case, shows the toast using
        // whatever cashAdded last held, which is 0 before any claim.
        if (N <= 6)
        {
            BigCodeLibHandler.Instance.ShowToast(string.Format(toastString, cashAdded));
        }
    }

}
