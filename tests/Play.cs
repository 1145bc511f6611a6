using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in and the game keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh, as the example does, with no saved PlayerPrefs.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        RCC_EnterExitCar.isPlayerIn = false;
        Scenes.Start();
    }

    protected string Said => output.ToString();
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static int Cash => GameManager.GetAvailableCash();
    protected static GameObject Find(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static string TextOf(string name) => Get<Text>(name).text;
    protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    protected static void Send(string name, string method, object arg = null) => Host.Find(name).SendMessage(method, arg);
    protected static void Touch(string trigger, string by) => Send(trigger, "OnTriggerEnter", Get<Collider>(by));
    protected static void Wait(float seconds) => Host.Run(seconds);

    protected static void ToMenu() => Wait(1.5f);

    protected static void ToLevel()
    {
        ToMenu();
        Send("Menu", "StartClick");
        Wait(3);
    }

    /// <summary>In the level, in the driven copy of Car3.</summary>
    protected static void Drive()
    {
        ToLevel();
        Send("Car3", "ReadyToGo");
        Wait(0.1f);
    }
}
