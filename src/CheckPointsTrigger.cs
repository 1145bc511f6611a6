using UnityEngine;

/// <summary>
/// Counts the checkpoints the player's vehicle passes in this level and keeps the last one.
/// </summary>
public class CheckPointsTrigger : MonoBehaviour
{
    public static int CheckPoints;
    public static Transform LastCheckPoint;

    void Start()
    {
        CheckPoints = 0;
        LastCheckPoint = null;
    }

    void OnTriggerEnter(Collider col)
    {
        // Respawning puts the vehicle back inside the last checkpoint, which does not count again.
        if (col.tag == "Player" && LastCheckPoint != transform)
        {
            CheckPoints++;
            LastCheckPoint = transform;
        }
    }
}
