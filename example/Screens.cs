// Builds each screen as its scene would: the objects that the scripts' fields and lookups need,
// wired before the screen wakes. Art (textures, clips, sprites) is named placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Maps each screen name to a builder that creates the screen's objects and fills in the script
/// fields an editor scene would, before any script runs. Build clears the previous world through
/// Engine, runs the builder and only then wakes the result, so each script's Awake and OnEnable
/// already see its wired fields. Objects made with Inactive stay asleep until a script activates
/// them. Objects made only by name, with no field pointing at them, exist for GameObject.Find
/// lookups and click commands.
/// </summary>
public static class Screens
{
    static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
    {
        ["choosemap"] = ChooseMap, ["bomb"] = BombPanel, ["coin"] = Coin, ["rats"] = Rats,
        ["outfit"] = Outfit, ["freecoin"] = FreeCoinPanel, ["radialmenu"] = RadialMenu,
    };

    // Clears the world, builds the screen and runs its objects' Awake and OnEnable.
    public static void Build(string name)
    {
        Action build;
        if (!builders.TryGetValue(name, out build))
            throw new ArgumentException("no screen " + name + "; screens: " + string.Join(", ", builders.Keys));
        // Clear has to come first. It sends OnDisable to the old screen and empties the shared
        // object list that each new GameObject joins, so no object of the old screen survives into
        // the new one.
        Engine.Clear();
        build();
        // AddComponent wakes nothing, so this single Wake after wiring is what runs Awake and
        // OnEnable on the active objects.
        Engine.Wake();
    }

    static T Add<T>(string name) where T : Component, new()
    {
        // Each call makes a separate active object named name, holding a single component of type
        // T.
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Inactive(string name)
    {
        GameObject gameObject = new GameObject(name);
        // The object is deactivated before Engine.Wake, which skips inactive objects. Its scripts
        // therefore get Awake only when SetActive(true) is later called on it.
        gameObject.SetActive(false);
        return gameObject;
    }

    // Sets a numbered inspector field such as btn3 or lock7.
    static void Wire(object script, string field, object value)
    {
        // The field name must match exactly. If the type has no such public field, GetField
        // returns null and this line throws.
        script.GetType().GetField(field).SetValue(script, value);
    }

    static void ChooseMap()
    {
        ChooseMapButtonScripts screen = Add<ChooseMapButtonScripts>("ChooseMap");
        screen.slide = Add<dfCoverflow>("Slide");
        screen.mapSilde = Add<dfCoverflow>("MapSlide");
        screen.ChooseMapPanel = Inactive("ChooseMapPanel");
        screen.ChooseStatePanel = new GameObject("ChooseStatePanel");
        // lockmap2 to lockmap5 take a button's GameObject, lock1 to lock9 take plain objects, and
        // btn0 to btn9 take the buttons themselves.
        for (int i = 2; i <= 5; i++)
            Wire(screen, "lockmap" + i, Add<dfButton>("Lockmap" + i).gameObject);
        for (int i = 1; i <= 9; i++)
            Wire(screen, "lock" + i, new GameObject("lock" + i));
        for (int i = 0; i <= 9; i++)
            Wire(screen, "btn" + i, Add<dfButton>("btn" + i));
        screen.panelRotation = new GameObject("PanelRotation");
        screen.labelMission = Add<dfLabel>("LabelMission");
        // No field refers to Textmode or Money; they can be reached by name only.
        Add<dfLabel>("Textmode");
        Add<dfLabel>("Money");
        Add<SoundClick>("Click").gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "click" };
        dfPanel dola = Add<dfPanel>("IAB_dola");
        // The panel starts out of view at y 2000. Playing its tween moves it in one step to (200,
        // 120, 0), because Play sets the end value at once.
        dola.RelativePosition = new Vector3(0, 2000, 0);
        dfTweenVector3 tween = dola.gameObject.AddComponent<dfTweenVector3>();
        tween.Target = dola;
        tween.EndValue = new Vector3(200, 120, 0);
        Add<GoogleAnalytics>("GoogleAnalytics");
        Add<OpenIABEventManager>("OpenIABEventManager");
        Add<OpenIABTest>("OpenIABTest");
    }

    static void BombPanel()
    {
        GameObject panel = new GameObject("BombPanel");
        Bomb bomb = panel.AddComponent<Bomb>();
        bomb.randomLabel = Add<dfLabel>("RandomLabel");
        bomb.inputLabel = Add<dfLabel>("InputLabel");
        bomb.countDown = Add<dfLabel>("CountDown");
        // DefuseBoom gets the same panel object that carries Bomb, rather than a separate one.
        panel.AddComponent<DefuseBoom>().bombPanel = panel;
        // These create Button 0 to Button 9 plus Button Enter, the names a click command uses, as
        // in click "Button 7".
        for (int i = 0; i <= 9; i++)
            Add<dfButton>("Button " + i);
        Add<dfButton>("Button Enter");
    }

    static void Coin()
    {
        GameObject text = Inactive("FloatingText");
        text.AddComponent<TextMesh>();
        // The Cube's text_prefab stays inactive. Instantiate returns an active, awake copy, so
        // only the floating texts it creates are live.
        Add<Control>("Cube").text_prefab = text;
        MusicControl music = Add<MusicControl>("ms");
        music.anvatpham = new AudioClip { name = "anvatpham" };
        music.gameObject.AddComponent<AudioSource>();
        CoinControl coin = Add<CoinControl>("Coin");
        coin.transform.position = new Vector3(2, 1, 0);
        coin.hieuungbanvang = Inactive("hieuungbanvang");
    }

    static void Rats()
    {
        Add<ChuotgiaBanControl>("ChuotgiaBan");
        ChuotgiaNoControl rat = Add<ChuotgiaNoControl>("ChuotgiaNo");
        rat.transform.position = new Vector3(0, 2, 0);
        // The launch then gives 12 to 14 upward, so it falls back below y = 1 after 2.5 to 3 s.
        rat.gameObject.AddComponent<Rigidbody>().mass = 5;
        rat.gameObject.AddComponent<BoxCollider>();
        // than starts inactive, so its scripts get no Awake until it is activated.
        rat.than = Inactive("than");
    }

    static void Outfit()
    {
        Clothers hero = Add<Clothers>("Rambo");
        hero.mt_rambo = new Material { name = "mt_rambo" };
        // Thirteen textures named clothes_0 to clothes_12. The material starts with no texture
        // set, so Show prints an empty texture name until one is set.
        hero.clothes = Enumerable.Range(0, 13).Select(i => new Texture { name = "clothes_" + i }).ToArray();
    }

    static void FreeCoinPanel()
    {
        Add<dfPanel>("Freecoin").gameObject.AddComponent<FreeCoin>();
        foreach (string name in new[] { "Bt_back_freecoin", "Bt_vungle", "Bt_tapjoy" })
            Add<dfButton>(name);
    }

    static void RadialMenu()
    {
        RadialContextMenu helper = Add<dfPanel>("Surface").gameObject.AddComponent<RadialContextMenu>();
        helper.contextMenu = Add<dfRadialMenu>("RadialMenu");
        dfPanel host = Add<dfPanel>("MenuHost");
        host.Size = new Vector2(200, 100);
        // The host starts hidden with a size of 200 by 100. Its IsVisible flag is what Show
        // reports.
        host.Hide();
        helper.contextMenu.host = host;
    }
}
