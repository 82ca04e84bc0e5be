/*
 * Builds a fixed scene of named objects and script components, then turns each input line into one
 * host event and prints a one-line snapshot of the scene after it. Build wires objects into the
 * scripts' public fields. Handle routes a line to PlayerPrefs, the platform, the frame clock, a
 * push on a Rigidbody or a message to a named object. Show reads the scene back by name and tag.
 * Build must run first, since Handle and Show look objects up by name and dereference what they
 * find.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part. Builds the scene the editor would hold, then reads
/// host events from standard input, one a line, and prints what the scene shows after each.
/// </summary>
public static class Program {

    public static void Main() {
        Build();
        // Runs until standard input ends, when ReadLine returns null.
        for (string line; (line = Console.ReadLine()) != null;) {
            Console.WriteLine(Handle(line));
        }
    }

    static GameObject Make(string name, string tag = "Untagged", bool active = true) {
        // The constructor has already registered the object with Host, so an inactive one still
        // exists, but Find and the tag lookups skip it.
        return new GameObject(name) { tag = tag, active = active };
    }

    public static void Build() {
        var player = Make("Player", "Player");
        player.AddComponent<Player_Hp>();
        // One inactive btnEat is shared by both collider scripts; Show reports it on only while it
        // is active.
        var btnEat = Make("btnEat", active: false);
        player.AddComponent<eat_collider>().btnEat = btnEat;
        player.AddComponent<camfire_collider>().btnEat = btnEat;
        Make("water", "water").AddComponent<Collider>();
        Make("camfire", "camfire").AddComponent<Collider>();
        Make("ground").AddComponent<Collider>();

        // Inactive, like enemy, so Show's tag lookups count neither of them; scripts reach them
        // only through the fields set here.
        var effArrow = Make("effArrow", "effect", false);
        effArrow.AddComponent<eff_delete>();
        var arrow = Make("arrow");
        arrow.transform.position = new Vector3(0, 1, 5);
        arrow.AddComponent<Rigidbody>();
        arrow.AddComponent<Arrow_rotation>().effArrow = effArrow;

        var enemy = Make("enemy", "enemy", false);
        enemy.AddComponent<Rigidbody>();
        enemy.AddComponent<ETFXProjectileScript>();
        var world = Make("world");
        world.AddComponent<AudioSource>();
        var timeDay = world.AddComponent<Time_Day>();
        timeDay.cam = Make("camera").AddComponent<Camera>();
        timeDay.light = Make("light").AddComponent<Light>();
        timeDay.imgTimeDay = Make("dial");
        timeDay.projectiles = new[] { enemy };

        var ui = Make("UI");
        var store = ui.AddComponent<item_store>();
        store.txtWood = Make("txtWood").AddComponent<Text>();
        store.txtStone = Make("txtStone").AddComponent<Text>();
        store.txtFood = Make("txtFood").AddComponent<Text>();
        var tools = ui.AddComponent<Tool_select>();
        tools.wsfText = Make("wsfText").AddComponent<Text>();
        tools.toolFire = Make("toolFire", active: false);
        tools.roAtk = Make("roAtk");
        tools.ImgCraftTool = new GameObject[7];
        for (int i = 0; i < 7; i++) {
            // Only tool01 starts active; every tool0N is listed under roAtk, where GetChild
            // reaches it by index.
            Make("tool0" + (i + 1), active: i == 0).transform.SetParent(tools.roAtk.transform);
            tools.ImgCraftTool[i] = Make("ImgCraftTool0" + (i + 1));
        }
        ui.AddComponent<scr_rate>();
    }

    /// <summary>Plays one host event and returns what the scene shows after it.</summary>
    public static string Handle(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0]) {
            case "prefs": PlayerPrefs.SetInt(words[1], int.Parse(words[2])); break;
            case "platform": Application.platform = Enum.Parse<RuntimePlatform>(words[1]); break;
            // wait 1 runs Round(1 / 0.02) = 50 frames.
            case "wait": Host.Run(Number(words[1])); break;
            case "push":
                GameObject.Find(words[1]).GetComponent<Rigidbody>().AddForce(new Vector3(Number(words[2]), Number(words[3]), Number(words[4])));
                break;
            default:
                // A third word names the other object: OnCollision messages get a Collision
                // holding it, and other messages get its Collider, which is null if it has none.
                // Without a third word the argument is null.
                GameObject other = words.Length > 2 ? GameObject.Find(words[2]) : null;
                object value = other == null ? null
                    : words[1].StartsWith("OnCollision") ? new Collision { gameObject = other } : other.GetComponent<Collider>();
                // An inactive or unknown receiver makes Find return null, so this call then
                // throws.
                GameObject.Find(words[0]).SendMessage(words[1], value);
                break;
        }
        return Show();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static string OnOff(bool on) => on ? "on" : "off";

    static string Show() {
        var world = GameObject.Find("world");
        var timeDay = world.GetComponent<Time_Day>();
        var ui = GameObject.Find("UI");
        var store = ui.GetComponent<item_store>();
        var tools = ui.GetComponent<Tool_select>();
        var arrow = GameObject.Find("arrow");
        // For a turn about z alone, 2·atan2(z, w) in degrees gives the angle: z = -0.1736, w =
        // 0.9848 gives -20.0.
        Quaternion dial = timeDay.imgTimeDay.transform.rotation;
        string effects = string.Concat(GameObject.FindGameObjectsWithTag("effect").Select(e => $" effect {e.transform.position} {e.transform.rotation}"));
        return FormattableString.Invariant($"""
            time {Host.seconds:F2} day {timeDay.day} light {timeDay.light.intensity:F2} sky {timeDay.cam.backgroundColor} fog {RenderSettings.fogColor} ambient {RenderSettings.ambientSkyColor} audio {OnOff(world.GetComponent<AudioSource>().isPlaying)} enemies {GameObject.FindGameObjectsWithTag("enemy").Length} dial {2 * Math.Atan2(dial.z, dial.w) * 180 / Math.PI:F1}
            wood {store.txtWood.text} stone {store.txtStone.text} food {store.txtFood.text} wsf "{tools.wsfText.text}" tool {Tool_select.numTool} fire {OnOff(tools.toolFire.active)} craft {string.Concat(tools.ImgCraftTool.Select(i => i.active ? 1 : 0))} btnEat {OnOff(GameObject.Find("btnEat") != null)} water {GameObject.Find("Player").GetComponent<Player_Hp>().pl_water} arrow {arrow?.transform.rotation.ToString() ?? "gone"}{effects}
            """);
    }
}
