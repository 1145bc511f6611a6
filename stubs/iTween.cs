// Replacement for the iTween tween library (not the library itself): only the calls the scripts make,
// run on the engine stand-in's frames. Easing is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack }
    public enum LoopType { loop }

    Func<Action<float>> setup;
    Action<float> apply;
    float start, time;
    bool loop;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    // Calls the target's "onupdate" method with values from "from" to "to".
    public static void ValueTo(GameObject target, Hashtable args)
    {
        float from = Get(args, "from", 0), to = Get(args, "to", 0);
        Begin(target, args, () => t => target.SendMessage((string)args["onupdate"], from + (to - from) * t));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Begin(target, args, () =>
        {
            Vector3 from = target.transform.eulerAngles, to = Vector(args, from);
            return t => target.transform.eulerAngles = from + (to - from) * t;
        });
    }

    // Starts at once at the given scale and returns to the object's own.
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Vector3 own = target.transform.localScale, from = Vector(args, own);
        target.transform.localScale = from;
        Begin(target, args, () => t => target.transform.localScale = from + (own - from) * t);
    }

    // Swings the scale by the amount and back.
    public static void PunchScale(GameObject target, Hashtable args)
    {
        Begin(target, args, () =>
        {
            Vector3 own = target.transform.localScale, amount = Vector(args, Vector3.zero);
            return t => target.transform.localScale = own + amount * Mathf.Sin(t * Mathf.PI);
        });
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    static Vector3 Vector(Hashtable args, Vector3 otherwise) => new Vector3(Get(args, "x", otherwise.x), Get(args, "y", otherwise.y), Get(args, "z", otherwise.z));

    // The tween is a component of its target, so it runs while the target is active and goes with it.
    static void Begin(GameObject target, Hashtable args, Func<Action<float>> setup)
    {
        var tween = target.AddComponent<iTween>();
        tween.setup = setup;
        tween.start = Time.time + Get(args, "delay", 0);
        tween.time = Get(args, "time", 1);
        tween.loop = args.ContainsKey("looptype");
    }

    void Update()
    {
        if (Time.time < start) return;
        apply ??= setup();
        float t = Math.Min((Time.time - start) / time, 1);
        apply(t);
        if (t < 1) return;
        if (loop) start += time;
        else Destroy(this);
    }
}
