// The host's part: builds each scene's objects, as the editor's scenes would hold them, when the
// engine stand-in loads it. Objects are named after the field that holds them, or after their script.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start hooks Build onto sceneLoaded, which the engine raises after clearing the old scene and
/// before waking the new objects, so every field set here is in place when the scripts' Awake and
/// OnEnable run.
/// </summary>
public static class Scenes
{
    public const string First = "Splash";

    /// <summary>Loads the first scene; the frames the host runs go on from there.</summary>
    public static void Start()
    {
        // Taking the handler off first keeps a second Start from building each scene twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
        // LoadScene only queues the load, and the objects appear at the end of the first frame the
        // host runs, so a command given before any wait finds nothing.
        SceneManager.LoadScene(First);
    }

    static void Build(Scene scene, LoadSceneMode mode)
    {
        // Scenes are matched by name; a scene with any other name gets no new objects and holds
        // only those marked to survive loads.
        if (scene.name == First) BuildFirst();
        if (scene.name == "Menu") BuildMenu();
        if (scene.name == "INGAME") BuildLevel();
    }

    /// <summary>
    /// Objects made here stay asleep until the loader wakes the scene, so SetActive(false) only
    /// marks them; a page made inactive gets its scripts' Awake only when something first activates
    /// it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// Names are the field name plus an index, e.g. Objs("anims", 2, m) gives anims0 and anims1
    /// under m.
    /// </summary>
    static GameObject[] Objs(string field, int count, GameObject parent, bool active = true) =>
        Enumerable.Range(0, count).Select(i => Obj(field + i, parent, active)).ToArray();

    // Gives every Text and Image field that is not set yet a child object of that name.
    static T Ui<T>(T script) where T : Component
    {
        // Only public fields of T still holding null are filled, so a field set before this call
        // keeps its object; T is the type argument, not the runtime type.
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            if (f.FieldType == typeof(Text)) f.SetValue(script, Add<Text>(f.Name, script.gameObject));
            if (f.FieldType == typeof(Image)) f.SetValue(script, Add<Image>(f.Name, script.gameObject));
        }
        return script;
    }

    /// <summary>
    /// A root object with a Collider, so the send command can pass it as the other party of a
    /// trigger; nothing here moves it or detects contacts.
    /// </summary>
    static GameObject Box(string name, string tag, float x, float y, float size)
    {
        var o = Obj(name, null, true, tag);
        o.AddComponent<Collider>();
        o.transform.position = new Vector3(x, y, 0);
        o.transform.localScale = new Vector3(size, size, size);
        return o;
    }

    /// <summary>
    /// Adds Fail to a page that already exists and returns the page, so LevelComplete's page ends
    /// up carrying both scripts.
    /// </summary>
    static GameObject WithFail(GameObject page, int anims)
    {
        var fail = Ui(page.AddComponent<Fail>());
        fail.SocialButtons = Objs("SocialButtons", 4, page);
        fail.anims = Objs("anims", anims, page);
        return page;
    }

    // The kept managers and service stand-ins, and the hand-over to the menu.
    static void BuildFirst()
    {
        var audio = Add<HillTopAudio>("HillTopAudio");
        audio.MenuBG = Add<AudioSource>("MenuBG", audio.gameObject);
        audio.ButtonClickSource = Add<AudioSource>("ButtonClickSource", audio.gameObject);
        // Every AudioClip field gets a clip named after the field, so each logged sound line names
        // the field that was played.
        foreach (var f in typeof(HillTopAudio).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(audio, new AudioClip { name = f.Name });
        // These service objects mark themselves kept in Awake and so outlive the next scene load,
        // which removes the root objects that are not kept.
        Add<AdsManager>("AdsManager");
        Add<Purchaser>("Purchaser");
        Add<FacebookHandler>("FacebookHandler");
        Add<SocialButtonEvents>("SocialButtonEvents");
        Add<BigCodeLibHandler>("BigCodeLibHandler");
        Add<GoToMenu>("GoToMenu");
    }

    static void BuildMenu()
    {
        var menu = Ui(Add<Menu>("Menu"));
        var m = menu.gameObject;
        menu.anims = Objs("anims", 2, m);
        menu.CameraObj = Obj("CameraObj", m);
        menu.SettingsBg = Obj("SettingsBg", m, false);
        menu.SFXON = Obj("SFXON", m);
        menu.SFXOFF = Obj("SFXOFF", m);
        menu.Store = Ui(Add<Store>("Store", m, false)).gameObject;
        menu.Shop = Ui(Add<Shop>("Shop", m, false)).gameObject;
        var loading = Ui(Add<LoadingPro>("Loading", m, false));
        loading.FadeType = "in";
        menu.Loading = loading.gameObject;
        menu.MoreGameParent = Obj("MoreGameParent", m);
        menu.SpeedRot = 0.5f;
        menu.a = Add<Animator>("a", m);
        var bonus = Add<DailyBonus>("DailyBonusObj", m, false);
        bonus.ClaimButtons = Objs("ClaimButtons", 7, bonus.gameObject);
        // Every one of the seven claim buttons starts with a Button that is not interactable.
        foreach (var button in bonus.ClaimButtons) button.AddComponent<Button>().interactable = false;
        menu.DailyBonusObjs = Objs("DailyBonusObjs", 2, bonus.gameObject);
        menu.DailyBonusObj = bonus.gameObject;
    }

    // A level: pages, controllers, the parked Car3 and the track's checkpoint, coin, water, hammer and finish.
    static void BuildLevel()
    {
        var ui = Add<UIChecker>("UIChecker");
        var u = ui.gameObject;
        ui.Shop = Ui(Add<Shop>("Shop", u, false)).gameObject;
        var complete = Ui(Add<LevelComplete>("LevelComplete", u, false));
        complete.anims = Objs("anims", 2, complete.gameObject);
        complete.DoubleRewardButton = Add<Button>("DoubleRewardButton", complete.gameObject).gameObject;
        ui.LevelComplete = WithFail(complete.gameObject, 0);
        // The LevelComplete page's Fail script gets no anims, LevelFail's gets five.
        ui.LevelFail = WithFail(Obj("LevelFail", u, false), 5);
        ui.Respawn = WithFail(Obj("Respawn", u, false), 0);
        var popup = Ui(Add<RateNShare>("RateNSharePopup", u, false));
        popup.rate = Obj("rate", popup.gameObject, false);
        popup.share = Obj("share", popup.gameObject, false);
        ui.RateNSharePopup = popup.gameObject;

        var flow = Add<GameFlow>("GameFlow");
        flow.PauseButton = Obj("PauseButton", flow.gameObject);
        flow.Tutorials = Objs("Tutorials", 3, flow.gameObject, false);
        Add<Pause>("Pause").PauseBg = Obj("PauseBg", null, false);

        var game = Add<RGameController>("RGameController");
        game.CharacterSet = Obj("CharacterSet");
        game.character = Obj("character", game.CharacterSet);
        game.carui = Obj("carui", game.gameObject);
        game.CurrentMobControls = Obj("CurrentMobControls", game.gameObject, false);
        game.exitveh_btn = Obj("exitveh_btn", game.gameObject);

        // Tagged Player so the trigger scripts count it; the scale of 1 from Box is then widened
        // to 4 by 1 by 2.
        var car = Box("Car3", "Player", 0, 1, 1);
        car.transform.localScale = new Vector3(4, 1, 2);
        car.AddComponent<OnVehicleSelect>().vehindex = 2;
        // Children are made in this order, so GetChild(0), (1) and (2) give Car3Child0, CarDoor
        // and Car3Child2.
        Obj("Car3Child0", car);
        car.AddComponent<CharEnterDoorOpen>().CarDoor = Obj("CarDoor", car);
        Obj("Car3Child2", car);
        car.AddComponent<CrashTrigger>();
        car.AddComponent<Rcast>().DieParticle = Obj("DieParticle", null, false);
        Add<VehicleSelector>("VehicleSelector")._selected = car;
        Ui(Add<CashAssign>("CashAssign"));

        // The track runs along x: coin at 10, checkpoint at 20, hammer at 30, water at 40 lowered
        // to y -5, finish at 60, the AI marker at 70.
        Box("CoinCollect", "Cash", 10, 1, 1).AddComponent<CoinCollect>();
        Box("CheckPointsTrigger", "CheckPoint", 20, 1, 2).AddComponent<CheckPointsTrigger>();
        var hammer = Box("HammerMov", "Untagged", 30, 3, 1).AddComponent<HammerMov>();
        hammer.Speed = 2;
        hammer.Amplitude = 45;
        Box("Water", "Untagged", 40, -5, 8);
        Box("CompleteTrigger", "LevelComplete", 60, 1, 2).AddComponent<CompleteTrigger>();
        Box("AI", "AI", 70, 1, 1);
        Add<AIDestinationTouch>("AIDestinationTouch");
        var particleOnKey = Add<ParticleOnKey>("ParticleOnKey");
        particleOnKey.Pa = particleOnKey.gameObject.AddComponent<ParticleSystem>();
        Ui(Add<LoadingPro>("LoadingPro")).FadeType = "out";
        Add<RCC_Camera>("RCC_Camera");
    }
}
