// The example host: it does the Unity player's part for the scripts on the stand-in engine. It builds
// each scene the scripts load, runs frames and passes a player's input on, one command a line from
// standard input (see README.md), and saves PlayerPrefs at the end of input, as Unity does on quit.
using System;
using System.Globalization;
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start resets the engine and hands Build to SceneManager, so every later scene load creates its
/// objects here; Run turns one command into engine calls.
/// </summary>
public static class Host
{
    /// <summary>
    /// These are never in Engine.objects, so Reset leaves them alone; the same six instances serve
    /// both shops and the match's skin manager across restarts.
    /// </summary>
    static readonly Material[] materials = Enumerable.Range(1, 6).Select(i => new Material { name = "Skin_" + i }).ToArray();

    /// <summary>
    /// An exception from one line is printed and the loop goes on, so a bad command neither ends
    /// the session nor skips the save when input ends.
    /// </summary>
    static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("  " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }

    /// <summary>Starts the player: its first frame shows the first scene.</summary>
    public static void Start()
    {
        // Reset comes first: it destroys every object, clears invokes, coroutines and Android
        // messages, and reloads PlayerPrefs from the saved file.
        Engine.Reset();
        SceneManager.build = Build;
        // LoadScene only marks the splash as pending; the Frame's SceneManager.Activate then calls
        // Build and runs the new objects' Start in that same frame.
        SceneManager.LoadScene("Splash");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // A blank line leaves no words, so words[0] throws; an unknown command falls through the
        // switch and does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "wait":
                // Runs whole frames of Engine.step, rounding up: wait 0.1 is 6.4 frames, so the
                // loop runs at 6.4, 5.4 and so on down to 0.4, which is 7 frames. The count
                // ignores Time.timeScale, so at a scale of 0.01 the engine clock, and with it any
                // Invoke, advances a hundredth as fast.
                for (var frames = double.Parse(words[1], CultureInfo.InvariantCulture) / Engine.step; frames > 0; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "key":
                // The key is down for this one frame only, since Frame clears Input.keys at its
                // end.
                Input.Press(Enum.Parse<KeyCode>(words[1]));
                Engine.Frame();
                break;
            case "click":
                // No frame runs after a click: listeners act at once, while anything they queue,
                // such as the Android bridge's reply, waits for the next wait or key command.
                var button = GameObject.Find(words[1]).GetComponent<Button>();
                if (button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "send":
                // Engine.Send converts the string to the method's parameter type, so send
                // GameManager loadSmalMap 4 gives an int parameter the number 4; with no third
                // word the parameter's default is used.
                GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            case "touch":
                // Imitates a trigger contact: each component of the first object gets
                // OnTriggerEnter with the second object's Collider.
                GameObject.Find(words[1]).SendMessage("OnTriggerEnter", GameObject.Find(words[2]).GetComponent<Collider>());
                break;
            case "add":
                // Looks the type up by full name in the scripts' assembly and closes
                // AddComponent<T> over it by reflection, since the type is only known as a string.
                var type = typeof(GameManager).Assembly.GetType(words[2]);
                typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(GameObject.Find(words[1]), null);
                break;
            case "show":
                Engine.objects.Where(g => g.activeSelf).ToList().ForEach(g => Console.WriteLine("  " + Show(g)));
                break;
        }
    }

    /// <summary>
    /// Only the parts the object has are shown, and the position only when it is off the origin, so
    /// the match's Player prints position=(10, 0, 20).
    /// </summary>
    static string Show(GameObject g)
    {
        var p = g.transform.position;
        return g.name
            + (g.GetComponent<Text>() is Text text ? " text=\"" + text.text + "\"" : "")
            + (g.GetComponent<Slider>() is Slider slider ? " value=" + slider.value : "")
            + (g.GetComponent<Button>() is Button button ? " interactable=" + button.interactable : "")
            + (g.GetComponent<Image>()?.sprite is Sprite sprite ? " sprite=" + sprite.name : "")
            + (g.GetComponent<Renderer>() is Renderer renderer ? " material=" + renderer.material?.name : "")
            + (g.GetComponent<CharacterHealth>() is CharacterHealth health ? " health=" + health.Health : "")
            + (p.x != 0 || p.y != 0 || p.z != 0 ? " position=(" + p.x + ", " + p.y + ", " + p.z + ")" : "");
    }

    /// <summary>Creates the objects of a scene, with the fields the scripts use, as the editor would.</summary>
    static void Build(string scene)
    {
        // An active object's Awake runs inside AddComponent, before the fields below are set;
        // Start runs after Build returns, in the same frame, and sees them all. The splash returns
        // early and so gets no LoadScene object.
        if (scene == "Splash")
        {
            Add<MelranorLoading>("MelranorLoading");
            Add<UIData>("UIData");
            return;
        }
        if (scene == "Menu")
        {
            var manager = Add<GameManager>("GameManager");
            manager.lockpannel = Add<Button>("LockPanel");
            manager.scoretext = Add<Text>("ScoreText");
            manager.coinstext = Add<Text>("CoinsText");
            // The panel is inactive, so RewardManager gets no Awake until something activates it.
            var reward = Add<RewardManager>("PanelReward", false);
            reward.image = reward.gameObject.AddComponent<Image>();
            reward.text = reward.gameObject.AddComponent<Text>();
            var character = Add<SkinnedMeshRenderer>("Character");
            var helmet = Add<SkinnedMeshRenderer>("Helmet");
            character.material = helmet.material = materials[0];
            // The two shops are wired alike; the prefix gives names such as PanelItemsItem5 that
            // commands and tests use.
            foreach (var name in new[] { "PanelCharacterCloats", "PanelItems" })
            {
                var shop = Add<ItemsShop>(name);
                shop.rewardManager = reward;
                shop.PanelReward = reward.gameObject;
                shop.PanelGetCoin = Make(name + "GetCoin", false);
                shop.items = Items(character.gameObject);
                shop.colorMat = materials;
                shop.toukui = helmet;
                shop.purshaseButton = Add(name + "Purchase", shop.BuyItem).gameObject;
                shop.selelectButton = Add(name + "Select", shop.SelectPerson).gameObject;
                shop.buttonManager = new ButtonManager[6];
                for (int i = 0; i < 6; i++)
                {
                    var item = shop.buttonManager[i] = Add<ButtonManager>(name + "Item" + (i + 1));
                    item.shop = shop;
                    item.image = item.gameObject.AddComponent<Image>();
                    item.price = Add<Text>(name + "Price" + (i + 1));
                    item.gameObject.AddComponent<Button>().onClick.AddListener(item.ButtonSelected);
                }
            }
            var strategy = Add<Strategy>("Strategy");
            strategy.PayPage = Make("PayPage", true);
            strategy.rewardManager = reward;
            strategy.PanelReward = reward.gameObject;
            strategy.PayPageBtn = Add<Button>("PayPageBtn").gameObject;
            strategy.VideoSkinBtn3 = Add("VideoSkinBtn3", strategy.VideoSkin3).gameObject;
            strategy.VideoSkinBtn6 = Add("VideoSkinBtn6", strategy.VideoSkin6).gameObject;
            strategy.FreeNoCion = Add("FreeCoinBtn", strategy.FreeCoin).gameObject;
            Add<RateUs>("RateUs").URL = "https://example.com/rate";
        }
        else
        {
            // Every scene name other than Splash and Menu builds the match, so the tests' Demo
            // gets these same objects.
            var play = Add<GamePlayManager>("GamePlayManager");
            play.input = Make("Input", true);
            play.finishPanel = Make("PanelFinish", false);
            play.enemiesAlive = Add<Text>("EnemiesAlive");
            play.enemiesMax = Add<Text>("EnemiesMax");
            play.Killed1 = Add<Text>("Killed1");
            play.KilledText = Add<Text>("KilledText");
            play.playerKilled = Add<Text>("PlayerKilled");
            play.coinstext = Add<Text>("FinishCoins");
            play.scoretext = Add<Text>("FinishScore");
            play.EnergyBar = Add<Slider>("EnergyBar");
            play.Tips = Make("Tips", true);
            play.TipsBig = Make("TipsBig", false);
            // Until a script makes it interactable, click ContinueBtn does nothing.
            play.ContiniuBtn = Add("ContinueBtn", play.ContiniuGame);
            play.ContiniuBtn.interactable = false;
            play.LockGunBtn = Add<Button>("LockGunBtn");
            // The Collider lets touch commands pass the player, and the position off the origin
            // lets show report it.
            var player = Add<CharacterHealth>("Player");
            player.Health = 100;
            player.gameObject.tag = "Player";
            player.gameObject.AddComponent<Collider>();
            player.transform.position = new Vector3(10, 0, 20);
            var map = Add<MapManager>("MapManager");
            map.Player = player.gameObject;
            map.Camera = Make("MapCamera", true);
            var skin = Add<iItemsManager>("iItemsManager");
            skin.items = Items(Add<SkinnedMeshRenderer>("PlayerSkin").gameObject);
            skin.ColorMat = materials;
            skin.toukui = Add<MeshRenderer>("PlayerHelmet");
            // touch passes the second object's Collider, so these two need one too.
            Add<Medical>("MedKit").gameObject.AddComponent<Collider>();
            Add<Destroy>("DeathZone").gameObject.AddComponent<Collider>();
        }
        // Menu and match both get a LoadScene object whose hidden panel holds the progress text
        // and slider.
        var loading = Add<LoadScene>("LoadScene");
        loading.panelLoadind = Make("PanelLoading", false);
        loading.m_Text = loading.panelLoadind.AddComponent<Text>();
        loading.scrollbar = loading.panelLoadind.AddComponent<Slider>();
    }

    /// <summary>The six items of a shop, Character_1 to Character_6, with the character they dress.</summary>
    static Items[] Items(GameObject character)
    {
        return Enumerable.Range(1, 6).Select(i => new Items { name = "Character_" + i, price = 300, character = character }).ToArray();
    }

    static GameObject Make(string name, bool active)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// On an inactive object Awake waits for SetActive(true), so passing false defers it until
    /// after the caller's field setup.
    /// </summary>
    static T Add<T>(string name, bool active = true) where T : Component, new()
    {
        return Make(name, active).AddComponent<T>();
    }

    static Button Add(string name, UnityAction onClick)
    {
        var button = Add<Button>(name);
        button.onClick.AddListener(onClick);
        return button;
    }
}
