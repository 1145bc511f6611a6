using UnityEngine;

/// <summary>
/// The level's pause button and tutorial hints, and respawning at the last checkpoint.
/// </summary>
public class GameFlow : MonoBehaviour
{
    public static GameFlow instance;
    public GameObject PauseButton;
    public GameObject[] Tutorials;

    void Awake()
    {
        instance = this;
    }

    public void RespawnClick()
    {
        // Before the first checkpoint, the run goes on from where the vehicle was parked.
        Transform point = CheckPointsTrigger.LastCheckPoint ?? VehicleSelector.instance._selected.transform;
        Transform driven = VehicleSelector.instance.mainplayer.transform;
        driven.position = point.position;
        driven.rotation = point.rotation;
        CrashTrigger._iscrashed = false;
    }
}
