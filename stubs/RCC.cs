// Stand-ins for the car-controller package (not the package): only the members the scripts use.
using UnityEngine;

public class RCC_EnterExitCar
{
    public static bool isPlayerIn;
}

public class RCC_Camera : MonoBehaviour
{
    public static RCC_Camera obj;

    void Awake()
    {
        obj = this;
    }
}
