using UnityEngine;

/// <summary>
/// Holds the parked vehicle the player chose and the copy being driven.
/// </summary>
public class VehicleSelector : MonoBehaviour
{
    public static VehicleSelector instance;
    public GameObject _selected;
    public GameObject mainplayer;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Entering the vehicle, the inverse of RGameController.ExitVehicleCLick: a drivable copy takes
    /// the parked vehicle's place and the character is hidden.
    /// </summary>
    public void CarMove()
    {
        mainplayer = Instantiate(_selected);
        RGameController.obj.SetInsVehicle(mainplayer);
        RGameController.obj.SetDriveVehicle(mainplayer.transform);
        _selected.SetActive(false);
        RGameController.obj.character.SetActive(false);
        RCC_EnterExitCar.isPlayerIn = true;
        RGameController.obj.CurrentMobControls.SetActive(true);
        GameFlow.instance.PauseButton.SetActive(true);
    }
}
