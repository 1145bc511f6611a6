using UnityEngine;

/// <summary>
/// A coin of the level: the player's vehicle collects it once.
/// </summary>
public class CoinCollect : MonoBehaviour
{
    public static int CoinCount;

    void Start()
    {
        CoinCount = 0;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            CoinCount++;
            gameObject.SetActive(false);
        }
    }
}
