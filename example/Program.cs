// The example host: it plays the Unity engine's part for the game's scripts. It builds the three
// scenes in code, with the objects and fields that the Inspector would set, then reads typed lines:
// a player's clicks, keys and contacts, and the activity's replies, running one frame after each.
using System;
using System.Reflection;
using UnityEngine;

// The first argument, read as an int, is what the activity answers to getGGtype; without one it is
// 1. A non-numeric argument throws here, before any scene exists.
AndroidJavaObject.Answers["getGGtype"] = args.Length > 0 ? int.Parse(args[0]) : 1;

// Scenes take build indexes in the order they are added: MainMenu 0, LevelsMenu 1, Flight 2, the
// numbers that scene loads by index refer to.
Engine.AddScene("MainMenu", () =>
{
    ADManager ad = new GameObject("ADManager").AddComponent<ADManager>();
    ad.isGuoNei = true;
    ad.startAdtime = 1;
    ad.hasMore = true;
    // Canvas and its children hang under the ADManager object and share its root, so Engine.Load
    // keeps or destroys them together with it.
    GameObject canvas = Child("Canvas", ad.gameObject);
    Hidden("Image", canvas);
    ad.morebt = Hidden("MoreButton", canvas);
    Mainmenu menu = new GameObject("MainMenu").AddComponent<Mainmenu>();
    menu.quitpanel = Hidden("QuitPanel");
    menu.quitpanel.AddComponent<InertEnable>();
    menu.gameoneadd = new GameObject("GameOneAdd");
    menu.gameoneadd.AddComponent<ADGGType>();
    mutesounds sound = new GameObject("Sound").AddComponent<mutesounds>();
    sound.muteButton = Hidden("MuteButton");
    sound.enableButton = new GameObject("EnableButton");
});

Engine.AddScene("LevelsMenu", () =>
{
    Levelsslection levels = new GameObject("Levels").AddComponent<Levelsslection>();
    levels.videoBtn = new GameObject("VideoButton");
    levels.videotip = new GameObject("VideoTip");
    // Level 1 has no lock: index i holds the lock of level i + 2, so locks[0] is Lock2 and
    // locks[18] is Lock20.
    GameObject[] locks = new GameObject[19];
    for (int i = 0; i < locks.Length; i++)
    {
        locks[i] = new GameObject("Lock" + (i + 2));
    }
    // LockedeBtn is not public, so it is set by reflection; without such a field GetField gives
    // null and SetValue throws during the scene build.
    typeof(Levelsslection).GetField("LockedeBtn", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(levels, locks);
});

Engine.AddScene("Flight", () =>
{
    Gamemanagermain game = new GameObject("GameManager").AddComponent<Gamemanagermain>();
    game.speedslowimgtxt = new GameObject("SpeedSlowHint");
    game.particlesengine = new GameObject("Particles");
    game.levelcompletepanel = Hidden("LevelCompletePanel");
    game.levelcompletepanel.AddComponent<InertEnable>();
    game.lowalitude = Hidden("LowAltitudeWarning");
    game.levelfailpanel = Hidden("LevelFailPanel");
    game.levelfailpanel.AddComponent<InertEnable>();
    game.tiltbackimgtxt = new GameObject("TiltBackHint");
    game.trottlehandupsimg = new GameObject("ThrottleUpHint");
    game.hitwaypointstxt = Hidden("WaypointHint");
    game.trotlespeedupimg = new GameObject("ThrottleSpeedUpHint");

    // Player and Enemy differ only in name and tag; each gets a Collider from Body, which a
    // contact hands to the other side's scripts.
    GameObject player = Body("Player", "Playertest");
    AudioSource source = player.AddComponent<AudioSource>();
    AudioClip clip = new AudioClip { name = "airportnear" };
    // Every script that plays a sound gets the Player's source and the one clip.
    T Sounding<T>(GameObject go) where T : MonoBehaviour, new()
    {
        T script = go.AddComponent<T>();
        // GetField finds public fields only; a class without one gets null and ?. leaves it unset.
        typeof(T).GetField("planesource")?.SetValue(script, source);
        typeof(T).GetField("planeairportnear")?.SetValue(script, clip);
        return script;
    }
    Sounding<oncollsionenterfail>(player);
    Body("Enemy", "enemy");
    Sounding<trigerstart>(Body("StartZone"));
    Body("PopupZone").AddComponent<trigerpopups>();
    Sounding<trigerforspeedslow>(Body("SlowZone"));
    Body("WaypointZone").AddComponent<trigerrhitt>();
    Body("LowAltitudeZone").AddComponent<trigerlowalitude>();
    Body("FinishZone").AddComponent<trigerlevelcomplte>();
    trigerenter test = Body("TestZone").AddComponent<trigerenter>();
    test.Redobject = new GameObject("Red");
    test.greenobject = new GameObject("Green");
    triggerrrrrrtetttstt check = Sounding<triggerrrrrrtetttstt>(Body("CheckZone"));
    // The renderer is added after the script and set by hand; its color starts white, so the first
    // change to red or green prints.
    check.sprite = check.gameObject.AddComponent<SpriteRenderer>();

    lightstimer runway = new GameObject("RunwayLights").AddComponent<lightstimer>();
    runway.lights = new Light[4];
    // Light1 to Light4, each starting at intensity 1, so any first change prints.
    for (int i = 0; i < runway.lights.Length; i++)
    {
        runway.lights[i] = new GameObject("Light" + (i + 1)).AddComponent<Light>();
    }
    GameObject loading = new GameObject("Loading");
    loading.AddComponent<loadingEnable>();
    loading.AddComponent<InertEnable>().isdelay = true;
});

// MainMenu is built and enabled, then one frame runs its Start and first Update before any input
// is read.
Engine.Load(0);
Engine.Frame();
string line;
// Reading stops at the end of input or once Application.Quit has set Engine.quit; the quit command
// leaves the same way but without running a frame.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    // Runs of spaces are dropped, so an empty line gives the command "" and is reported as
    // unknown.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    if (command == "quit")
    {
        break;
    }
    else if (command == "send" && words.Length >= 3)
    {
        // Only the fourth word is passed on and any later words are ignored; an unknown object is
        // reported by Named and nothing is sent.
        if (Named(words[1]) is GameObject target && !Engine.Send(target, words[2], words.Length > 3 ? words[3] : null))
        {
            Console.WriteLine("no method " + words[2] + " on " + words[1]);
        }
    }
    else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
    {
        // The key counts as down during the next frame, which the loop below runs.
        Engine.Press(key);
    }
    else if ((command == "enter" || command == "exit") && words.Length == 3)
    {
        if (Named(words[1]) is GameObject a && Named(words[2]) is GameObject b)
        {
            // Entering a pair already touching sends no new OnTriggerEnter, and leaving a pair not
            // touching sends nothing.
            Engine.Touch(a, b, command == "enter");
        }
    }
    else if (command == "wait" && words.Length == 2 && double.TryParse(words[1], out double seconds))
    {
        // With the frame run after the command, this makes round(seconds / 0.02) frames: wait 2
        // runs 99 here and one below, 100 frames or 2 s of game time at time scale 1.
        for (int i = 1; i < Math.Round(seconds / Engine.frame) && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }
    else
    {
        Console.WriteLine("unknown command: " + line);
    }
    // A scene that this frame loaded starts in the next one, before the player can act on it.
    while (Engine.Frame() && !Engine.quit)
    {
    }
}
// Preferences reach the file only here, so a run that stops before this line keeps nothing for its
// next start.
PlayerPrefs.Save();

// SetParent lists the child under the parent, the list that Destroy and Transform.root follow.
static GameObject Child(string name, GameObject parent)
{
    GameObject child = new GameObject(name);
    child.transform.SetParent(parent.transform);
    return child;
}

// Made inactive during a scene build, so SetActive prints nothing and Engine.Load neither wakes
// nor enables it.
static GameObject Hidden(string name, GameObject parent = null)
{
    GameObject go = parent == null ? new GameObject(name) : Child(name, parent);
    go.SetActive(false);
    return go;
}

// Every body gets a Collider, the one a contact passes to the other side's scripts.
static GameObject Body(string name, string tag = "Untagged")
{
    GameObject go = new GameObject(name) { tag = tag };
    go.AddComponent<Collider>();
    return go;
}

// Engine.Find gives the oldest object of that name, so one kept from an earlier scene wins over a
// newer namesake.
static GameObject Named(string name)
{
    GameObject go = Engine.Find(name);
    if (go == null)
    {
        Console.WriteLine("no object " + name);
    }
    return go;
}
