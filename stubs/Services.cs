// Stand-ins for the billing, social and device services (nothing is bought, opened or shown): each call
// writes what the service would do, and a purchase is always answered unpaid.
using UnityEngine;

/// <summary>A kept service object that its class reaches through Instance.</summary>
public class Service<T> : MonoBehaviour where T : Service<T>
{
    public static T Instance;

    protected void Awake()
    {
        Instance = (T)this;
        DontDestroyOnLoad(gameObject);
    }
}

public class Purchaser : Service<Purchaser>
{
    public void BuyProductID(int index) =>
        print("[billing] purchase of " + AdsManager.Instance.productIds[index].id + " was not completed");
}

public class FacebookHandler : Service<FacebookHandler>
{
    public void Share() => print("[social] share dialog opened");
}

public class SocialButtonEvents : Service<SocialButtonEvents>
{
    public void Subscribe() => print("[social] channel page opened to subscribe");
    public void LikeGame() => print("[social] page opened to like the game");
    public void Follow() => print("[social] page opened to follow");
}

public class BigCodeLibHandler : Service<BigCodeLibHandler>
{
    public void ShowToast(string text) => print("[toast] " + text);
}
