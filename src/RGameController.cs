/*
 * Holds the references used to switch the player between driving and walking, reached through the
 * static obj that Start sets. Setter methods record the spawned vehicle, its mobile controls and
 * the driven transform. ExitVehicleCLick then uses them to put the character back on foot beside
 * the vehicle and to swap the driven copy for the selected vehicle object.
 */
using UnityEngine;

public class RGameController : MonoBehaviour
{
  public static RGameController obj;
  public GameObject CharacterSet;
  public GameObject character;
  public GameObject carui;
  public GameObject InsVehicle;
  public GameObject CurrentMobControls;
  GameObject _driveVehicle;
  public GameObject StoreObj;
  public GameObject exitveh_btn;
  // Use this for initialization
  void Start()
  {
    obj = this;
  }

  public void SetInsVehicle(GameObject g)
  {
    InsVehicle = g;
  }


  public void SetMobControls(GameObject g)
  {
    CurrentMobControls = g;
  }
  /// <summary>
  /// _driveVehicle is assigned only in SetDriveVehicle, so that call must come first.
  /// </summary>
  public Vector3 GetVehiclePos()
  {
    return _driveVehicle.transform.position;
  }
  public void SetDriveVehicle(Transform t)
  {
    _driveVehicle = t.gameObject;
  }


  public void ExitVehicleCLick()
  {
    GameFlow.instance.PauseButton.SetActive(true);
    GameFlow.instance.Tutorials[2].SetActive(true);

    RCC_EnterExitCar.isPlayerIn = false;
    character.transform.parent.gameObject.SetActive(true);
    character.gameObject.SetActive(true);
    // Places the character 4 units along world X from the vehicle; a vehicle at (10, 0, 5) puts
    // the character at (14, 0, 5).
    character.transform.position = RGameController.obj.GetVehiclePos() + new Vector3(4, 0, 0);
    GameFlow.instance.PauseButton.SetActive(true);
    RGameController.obj.CurrentMobControls.SetActive(false);
    if (CharacterSet.transform.parent != null)
    {
      CharacterSet.transform.parent = null;
    }
    VehicleSelector.instance._selected.gameObject.SetActive(true);
    VehicleSelector.instance._selected.gameObject.transform.GetChild(0).gameObject.SetActive(false);
    StoreObj = VehicleSelector.instance._selected.gameObject;
    if(StoreObj.GetComponent<OnVehicleSelect>())
    {
      Destroy(StoreObj.GetComponent<OnVehicleSelect>(),0.2f);
    }
    VehicleSelector.instance._selected.gameObject.transform.position = RGameController.obj.GetVehiclePos();
    // The rotation is read from InsVehicle before the Destroy below, so the parked object takes
    // over the driven vehicle's place and heading.
    VehicleSelector.instance._selected.gameObject.transform.rotation = RGameController.obj.InsVehicle.transform.rotation;
    Destroy(RGameController.obj.InsVehicle);
    // The camera is put back under the car UI only when it has no parent.
    if (RCC_Camera.obj.transform.parent == null)
    {

      RCC_Camera.obj.transform.parent = RGameController.obj.carui.transform;

    }
  }
  public void HideExitVehButton()
  {
    exitveh_btn.SetActive(false);
  }
  public void ShowExitVehButton()
  {
    exitveh_btn.SetActive(true);
  }

}
