/*
 * Handles the in-game pause panel. Pausing freezes time only while the player is in a vehicle, and
 * every exit sets the time scale back to 1 before resuming or loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
  public GameObject PauseBg;
  public void PauseClick()
  {
    if(RCC_EnterExitCar.isPlayerIn)
    {
      Time.timeScale = 0f;
    }
    if(PauseBg.activeInHierarchy==false)
    {
      PauseBg.SetActive(true);
    }
  }
  public void OnReplayClick() {
    Time.timeScale = 1f;
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    // Reloads the active scene by its name, which restarts the current level.
    SceneManager.LoadScene(SceneManager.GetActiveScene().name);
  }
  public void OnResume() {
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    Time.timeScale = 1f;
    PauseBg.SetActive(false);
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      // Resume unmutes the menu music source only when sound is on.
      HillTopAudio.instance.MenuBG.mute=false;
    }
  }
  public void OnHomeClick() {
    Time.timeScale = 1f;
    if(PlayerPrefs.GetInt("AudioStatus")==0)
    {
      HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.ButtonClick);
    }
    SceneManager.LoadScene("Menu");
  }
}
