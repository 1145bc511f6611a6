/*
 * Tags a vehicle with its type and index; the shared static index starts at -1.
 */
using UnityEngine;

public class OnVehicleSelect : MonoBehaviour
{

  public enum vehicletype {Car, Bike};
  public vehicletype vtype;
  public int vehindex;
  public static int _selectedvehicleindex = -1;


  public void Start()
  {

  }
}
