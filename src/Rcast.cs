/*
 * Checks a 0.2-unit ray below the object after each frame's updates and starts the crash sequence
 * on the first hit.
 */
using UnityEngine;

public class Rcast : MonoBehaviour
{
  public GameObject DieParticle;
  RaycastHit info;
  void Start()
  {

  }

  void LateUpdate()
  {
    var rayEnd = transform.position - transform.up*0.2f;
    Debug.DrawLine(transform.position, rayEnd, Color.yellow);

    // Any collider within 0.2 units along -up counts. The static _iscrashed flag makes only the
    // first hit spawn the particle at the hit point, play the water sound and show respawn 0.5 s
    // later; the particle is destroyed after 2 s.
    if(Physics.Raycast(transform.position,-transform.up,out info,0.2f))
    {
      print("Crash");
      if(!CrashTrigger._iscrashed)
      {
        var water = Instantiate(DieParticle);
        if(PlayerPrefs.GetInt("AudioStatus")==0)
        {
          HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.WaterDip);
        }
          water.transform.position = info.point;
          CrashTrigger._iscrashed=true;
          Invoke("Show",0.5f);
          Destroy(water,2f);
      }

    }
  }

  void Show()
  {
    UIChecker.obj.ShowRespawn();
  }
}
