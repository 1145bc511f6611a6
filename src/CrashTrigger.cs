/*
 * Detects a crash once through a shared static flag, then after half a second shows the respawn
 * page if a checkpoint was passed, else the level-fail page.
 */
using UnityEngine;

public class CrashTrigger : MonoBehaviour
{
    public static bool _iscrashed = false;

	void Start ()
	{
	    // The static flag outlives scene reloads, so it is reset here.
	    _iscrashed = false;	
	}

	public void OnTriggerEnter(Collider col)
	{
	    // Checkpoint, level-complete, cash and respawn objects are passed through, not counted as
	    // crashes.
	    if (!_iscrashed && col.tag != "CheckPoint" && col.gameObject.tag != "LevelComplete" &&
	        col.gameObject.tag != "Cash" && col.gameObject.tag != "Respawn")
        { 
            Invoke("DelayShowPage",0.5f);

	        _iscrashed = true;
        }
	}


    void DelayShowPage()
    {
        if (CheckPointsTrigger.CheckPoints >= 1)
            UIChecker.obj.ShowRespawn();
        else
            UIChecker.obj.ShowLevelFail();
    }

	public void BikeCrashed(){
		if(!_iscrashed) {
			_iscrashed = true;
			Invoke("DelayShowPage", 0.5f);
		}
	}
}
