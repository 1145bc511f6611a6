/*
 * Swings a car door open or shut by tweening its local Y rotation, plays the door sounds only when
 * the saved AudioStatus is 0, and starts the selected vehicle moving.
 */
using UnityEngine;

public class CharEnterDoorOpen : MonoBehaviour
{
    public GameObject CarDoor;

    public void DoorOpen()
    {
        if (PlayerPrefs.GetInt("AudioStatus") == 0)
        {
            HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.DoorOpenClip);
        }

        iTween.RotateTo(CarDoor, iTween.Hash("y", 50, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void DoorClose()
    {
        if (PlayerPrefs.GetInt("AudioStatus") == 0)
        {
            // The close sound is called half a second later, after the 0.2-second rotation below
            // has finished.
            Invoke("DoorCloseSudDelay", 0.5f);
        }

        iTween.RotateTo(CarDoor, iTween.Hash("y", 0, "time", 0.2f, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));
    }

    public void ReadyToGo()
    {
        VehicleSelector.instance.CarMove();
    }


    public void DoorCloseSudDelay()
    {
        HillTopAudio.instance.OnButtonClick(HillTopAudio.instance.DoorCloseClip);
    }
}
