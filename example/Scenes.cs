// The host's part of the game, which the Unity editor and player did: the two scenes that the scripts load,
// made in code from the real classes and wired as the editor wired them, the event system's clicks, and the
// screen as plain text. The art is a blank placeholder: each sprite carries only a name saying what it shows.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene when the Host's frame loop loads it, and serves the text front end. Register
/// must run before the first SceneManager.LoadScene, because RunFrame looks the pending name up in
/// the table Register fills. Click, Command and Screen all work on Host.Objects of whichever scene
/// is loaded.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // AddScene stores by key, so calling Register again, as each test's Load does, replaces
        // the two entries and never fails on a duplicate.
        Host.AddScene("MainMenuScene", MakeMainMenu);
        Host.AddScene("DemoScene", MakeDemo);
    }

    static void MakeMainMenu()
    {
        FirstMenuScript title = new GameObject("Title").AddComponent<FirstMenuScript>();
        // Start and Quit are children of Title, so hiding Title would hide them from Click and
        // Screen as well.
        MakeButton("Start", title.gameObject, title.StartGame);
        MakeButton("Quit", title.gameObject, title.QuitGame);
    }

    static void MakeDemo()
    {
        // Screen prints this light's colour and intensity, which is how the change between day and
        // night shows up in the text.
        Light sceneLight = new GameObject("_SceneLight").AddComponent<Light>();
        sceneLight.color = new Color(1, 1, 1, 1);
        sceneLight.intensity = 4;
        new GameObject("Camera").AddComponent<MouseLook>();

        // Each event component sits on its own top-level object, with its effect objects as
        // children that share its active state; the village keeps a reference to every one.
        BaseClass village = new GameObject("Village").AddComponent<BaseClass>();
        village.scarlet = Make("ScarletDustStorm", null).AddComponent<ScarletDustStormEvent>();
        village.scarlet.particle = Make("Scarlet dust", village.scarlet.gameObject);
        village.blizzard = Make("Blizzard", null).AddComponent<BlizzardStormEvent>();
        village.blizzard.particle = Make("Snow", village.blizzard.gameObject);
        village.e_hunger = Make("Hunger", null).AddComponent<HungerEvent>();
        village.e_hunger.particle = Make("Burnt crops", village.e_hunger.gameObject);
        village.earth = Make("Earthquake", null).AddComponent<EarthQuakeEvent>();
        village.heretics = Make("Heretics", null).AddComponent<HereticsOfArcaEvent>();
        village.heretics.particle = Make("Heretic rituals", village.heretics.gameObject);
        village.demons = Make("Demons", null).AddComponent<DemonEvent>();
        // Demons and vampires take three effect objects from Particles, the earthquake takes none,
        // and the other events take one each.
        village.demons.particles = Particles("Demon rift", village.demons.gameObject);
        village.vampire = Make("Vampires", null).AddComponent<VampireHauntEvent>();
        village.vampire.particles = Particles("Vampire bats", village.vampire.gameObject);
        village.locust = Make("Locust", null).AddComponent<SwarmOfLocustEvent>();
        village.locust.particle = Make("Locust swarm", village.locust.gameObject);
        // No field refers to the generator; it acts only through the messages the frame loop sends
        // to every active script.
        Make("EventGenerator", null).AddComponent<GenerateNewEvent>();

        GameObject canvas = Make("Canvas", null);
        village.CanvasUI = canvas;
        RuneUI hud = canvas.AddComponent<RuneUI>();
        // Four sprites, "rune position 1" to "rune position 4"; the left button starts on the
        // first and the right button on the last.
        hud.runes = Sprites("rune position ", "", 4);
        village.leftRune = MakeButton("LeftRune", canvas, hud.ShiftLeftRune);
        hud.ImageLeft = village.leftRune.gameObject;
        village.leftRune.image.sprite = hud.runes[0];
        village.rightRune = MakeButton("RightRune", canvas, hud.ShiftRightRune);
        hud.ImageRight = village.rightRune.gameObject;
        village.rightRune.image.sprite = hud.runes[3];
        village.cast = MakeButton("Cast", canvas, village.Play);
        hud.citizens = Make("Citizens", canvas).AddComponent<Text>();
        hud.eventsDisplay = Make("Events", canvas).AddComponent<Text>();
        hud.LosePanel = Make("LosePanel", canvas);
        // The message is a child of LosePanel, so Screen and Find skip it until the panel is
        // activated.
        Make("LoseMessage", hud.LosePanel).AddComponent<Text>().text = "The village is lost.";
        hud.LosePanel.SetActive(false);

        MainMenuButtons menu = canvas.AddComponent<MainMenuButtons>();
        // One Button goes into both fields, so the menu script and the village share the same
        // object and its interactable flag.
        menu.ShowMenuBtn = village.Menu = MakeButton("Menu", canvas, menu.OpenCloseMenu);
        menu.MainMenuPanel = Make("MainMenuPanel", canvas);
        // Resume, Tips and Exit are children of MainMenuPanel, so Click refuses them while that
        // panel is inactive.
        menu.ResumeBtn = MakeButton("Resume", menu.MainMenuPanel, menu.HideMainMenu);
        menu.TipsBtn = MakeButton("Tips", menu.MainMenuPanel, menu.OpenTips);
        menu.ExitBtn = MakeButton("Exit", menu.MainMenuPanel, menu.ExitGame);
        menu.MainMenuPanel.SetActive(false);
        menu.TipMainMenu = Make("TipsPanel", canvas);
        TipsScreen tips = menu.TipMainMenu.AddComponent<TipsScreen>();
        tips.tipPic = Sprites("tip ", "", 4);
        tips.panel = menu.TipMainMenu;
        // The panel's own Image starts on "tip 1"; NextTip is its child, so it can be clicked only
        // while the panel is shown.
        menu.TipMainMenu.AddComponent<Image>().sprite = tips.tipPic[0];
        MakeButton("NextTip", menu.TipMainMenu, tips.next1);
        menu.TipMainMenu.SetActive(false);

        RuneClass shop = canvas.AddComponent<RuneClass>();
        OpenedMenuScript runeMenu = canvas.AddComponent<OpenedMenuScript>();
        // Shop sits on the canvas, outside PopUpPanel, so it can still be clicked after the panel
        // closes.
        MakeButton("Shop", canvas, menu.PopUpPanelEdit);
        menu.PopUpPanel = Make("PopUpPanel", canvas);
        Sprite[] locked = Sprites("rune ", " locked", 8);
        // The chained assignment puts one array object in both fields, so a sprite replaced
        // through one field is seen through the other.
        shop.sprites1 = runeMenu.runesImages = Sprites("rune ", "", 8);
        shop.sprites2 = Sprites("rune ", " bright", 8);
        UnityAction[] buys = { shop.Buy1, shop.Buy2, shop.Buy3, shop.Buy4, shop.Buy5, shop.Buy6, shop.Buy7, shop.Buy8 };
        UnityAction[] picks = { runeMenu.Select1, runeMenu.Select2, runeMenu.Select3, runeMenu.Select4,
            runeMenu.Select5, runeMenu.Select6, runeMenu.Select7, runeMenu.Select8 };
        UnityAction[] slots = { runeMenu.ClickLeftPosition1, runeMenu.ClickLeftPosition2, runeMenu.ClickLeftPosition3,
            runeMenu.ClickLeftPosition4, runeMenu.ClickLeftPosition5, runeMenu.ClickLeftPosition6,
            runeMenu.ClickLeftPosition7, runeMenu.ClickLeftPosition8 };
        shop.buyButtons = new Button[8];
        shop.pictures = new GameObject[8];
        runeMenu.RunesSelect = new Button[8];
        runeMenu.selectPos = new Button[8];
        for (int i = 0; i < 8; i++)
        {
            // Each buy button gets a child Text named "Label", which is where its caption is read
            // from.
            shop.buyButtons[i] = MakeButton("Buy" + (i + 1), menu.PopUpPanel, buys[i]);
            Make("Label", shop.buyButtons[i].gameObject).AddComponent<Text>().text = "Buy";
            shop.pictures[i] = Make("Picture" + (i + 1), menu.PopUpPanel);
            // A picture and its rune button start on the locked sprite of the same index; Picture3
            // and Rune3, for example, both show "rune 3 locked".
            shop.pictures[i].AddComponent<Image>().sprite = locked[i];
            runeMenu.RunesSelect[i] = MakeButton("Rune" + (i + 1), menu.PopUpPanel, picks[i]);
            runeMenu.RunesSelect[i].image.sprite = locked[i];
        }
        for (int i = 0; i < 8; i++)
        {
            runeMenu.selectPos[i] = MakeButton("Slot" + (i + 1), menu.PopUpPanel, slots[i]);
            runeMenu.selectPos[i].image.sprite = shop.sprites1[0];
        }
        // Both fields hold the same array, so both scripts work on the same eight Button objects.
        shop.downButtons = runeMenu.RunesSelect;
        runeMenu.citizenCount = hud.citizens;
        menu.PopUpPanel.SetActive(false);
    }

    static GameObject Make(string name, GameObject parent)
    {
        // The constructor adds the object to Host.Objects, so the order of creation is the order
        // in which Screen prints and Find searches; a null parent leaves the object at the top
        // level.
        GameObject obj = new GameObject(name);
        obj.transform.SetParent(parent?.transform);
        return obj;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction onClick)
    {
        GameObject obj = Make(name, parent);
        // The Image is added before the Button so that button.image finds it and Screen can show
        // its sprite.
        obj.AddComponent<Image>();
        Button button = obj.AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject[] Particles(string name, GameObject parent)
    {
        return new[] { Make(name + " 1", parent), Make(name + " 2", parent), Make(name + " 3", parent) };
    }

    static Sprite[] Sprites(string before, string after, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = new Sprite { name = before + (i + 1) + after };
        return sprites;
    }

    /// <summary>
    /// Clicks the button of that name as the event system does: only one that is active and interactable.
    /// </summary>
    public static bool Click(string name)
    {
        // Find already skips objects inside an inactive hierarchy; the check below also refuses an
        // object with no Button, a disabled one or one that is not interactable, and returns false
        // without invoking anything.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null || !button.IsActive() || !button.interactable)
            return false;
        button.onClick.Invoke();
        return true;
    }

    /// <summary>
    /// Runs one frame, and on until no coroutine is waiting.
    /// </summary>
    public static void Run()
    {
        // The do-while runs at least one frame, so a scene that was just requested gets loaded.
        // Each frame adds 0.1 to Time.time, so a coroutine waiting on WaitForSeconds(1) needs
        // about ten more frames before Run returns.
        do
            Host.RunFrame();
        while (Host.Waiting);
    }

    /// <summary>
    /// One typed command: a button's name clicks it, and "mouse DX DY" moves the mouse for a frame. Then the
    /// frames run. False when the command named nothing that can be clicked now.
    /// </summary>
    public static bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, y = 0;
        // "mouse 3 -2", for example, splits into three words and gives x 3 and y -2. If either
        // number fails to parse, the whole line is tried as a button name instead. RunFrame clears
        // the movement at the end of the frame, so it lasts for one frame.
        bool mouse = words.Length == 3 && words[0] == "mouse" && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
        if (mouse)
            Host.MoveMouse(x, y);
        // The click comes before the frames, so whatever its handler starts plays out inside Run
        // before the result is returned.
        bool done = mouse || Click(line.Trim());
        Run();
        return done;
    }

    /// <summary>
    /// Each active object in the order made, indented under its parent, with its image's sprite, whether a button
    /// can be clicked, a light's colour and intensity, the camera's angles, and the lines of its text.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder();
        foreach (GameObject obj in Host.Objects)
        {
            // activeInHierarchy looks at ancestors too, so skipping an inactive object also skips
            // everything below it.
            if (!obj.activeInHierarchy)
                continue;
            string indent = "";
            // Two spaces for each ancestor: the Label of Buy1, under Buy1, PopUpPanel and Canvas,
            // gets six.
            for (Transform parent = obj.transform.parent; parent != null; parent = parent.parent)
                indent += "  ";
            screen.Append(indent).Append(obj.name);
            Image image = obj.GetComponent<Image>();
            if (image != null && image.sprite != null)
                screen.Append(" [").Append(image.sprite.name).Append(']');
            Button button = obj.GetComponent<Button>();
            if (button != null)
                screen.Append(button.interactable ? " (can be clicked)" : " (can't be clicked)");
            Light light = obj.GetComponent<Light>();
            if (light != null)
                screen.Append(" colour ").Append(light.color).Append(" intensity ").Append(light.intensity);
            if (obj.GetComponent<MouseLook>() != null)
                screen.Append(" angles ").Append(obj.transform.localEulerAngles);
            screen.AppendLine();
            Text text = obj.GetComponent<Text>();
            if (text != null)
                foreach (string line in text.text.Split('\n'))
                    if (line != "")
                        screen.Append(indent).Append("  | ").AppendLine(line);
        }
        return screen.ToString();
    }
}
