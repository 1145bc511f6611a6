// The start: does the host's part for the game. It loads the first scene, then reads commands from
// standard input, one a line; at the end of the input the game quits and PlayerPrefs are saved.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scenes.Start();
for (string line; (line = Console.ReadLine()) != null;)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    try
    {
        Do(words);
    }
    catch (Exception e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
PlayerPrefs.Save();

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static GameObject Find(string name) => Host.Find(name) ?? throw new ArgumentException("no object named " + name);

static void Do(string[] w)
{
    switch (w[0])
    {
        case "wait":
            Host.Run(Number(w[1]));
            break;
        case "send":
            // A whole number is passed as it is; another object's name as its Collider.
            object arg = w.Length < 4 ? null : int.TryParse(w[3], out int n) ? n : Find(w[3]).GetComponent<Collider>();
            var target = Find(w[1]);
            if (!target.activeInHierarchy) throw new ArgumentException(w[1] + " is inactive, so it takes no message");
            target.SendMessage(w[2], arg);
            break;
        case "key":
            Host.Press(Enum.Parse<KeyCode>(w[1]));
            break;
        case "move":
            Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
            break;
        case "show":
            Show(Find(w[1]));
            break;
        default:
            throw new ArgumentException("commands: wait, send, key, move, show");
    }
}

static void Show(GameObject o)
{
    var t = o.transform;
    string state = o.activeInHierarchy ? "active" : o.activeSelf ? "active, under a hidden parent" : "inactive";
    Console.WriteLine($"{o.name}: {state}, position {t.position}, rotation {t.eulerAngles}, scale {t.localScale}"
        + (o.GetComponent<Text>() is Text text ? $", text \"{text.text}\"" : "")
        + (o.GetComponent<Image>() is Image image ? FormattableString.Invariant($", alpha {image.color.a:F2}") : "")
        + (o.GetComponent<Button>() is Button button ? $", interactable {button.interactable}" : ""));
}
