// The scenes. Unity's scene files are not rebuilt: each builder makes the objects that the scripts
// of its build index use (tags, fields, buttons), wired as the scene would wire them, with blank
// sprites. A button is named after the handler it calls.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Each builder runs while Engine is building, so Engine.Wake gives no Awake to the scripts added
/// here. Awake and OnEnable come only when Load enters the finished root objects, after every field
/// below has been set.
/// </summary>
public static class Scenes
{
    /// <summary>The avatars in index order: the names of PlayerChoose's handlers and of the keys that unlock them.</summary>
    private static readonly string[] Avatars = ("Original Unicorn Cat Dog Santa Rudolf Alien Velociraptor Ghost Bunny Penguin Knight " +
        "Meerkat Robot Snowman Frog Chimpanzee Sheep Cow Pig Giraffe Elephant Rhinoceros Hippopotamus Lion TeddyBear Angel Badger " +
        "Hedgehog Mouse Squirrel Camel Chameleon Koala Kangaroo Panda Dragon Zombie Vampire Werewolf").Split(' ');

    /// <summary>
    /// Engine.Load indexes Builders directly, so loading an index not registered here throws
    /// KeyNotFoundException. Indexes 1 and 2 share RoundScene, which tells them apart by
    /// Engine.Scene; Load sets Scene before it calls the builder.
    /// </summary>
    public static void Register()
    {
        Engine.Builders[0] = StartScene;
        Engine.Builders[1] = RoundScene;
        Engine.Builders[2] = RoundScene;
        Engine.Builders[3] = InstructionsScene;
        Engine.Builders[4] = MenuScene;
        Engine.Builders[5] = AvatarScene;
    }

    private static void StartScene()
    {
        NatMaker natMaker = Obj("NatMaker").AddComponent<NatMaker>();
        // Prefab takes the object back out of Engine's list and marks it, so FindWithTag cannot
        // return it and it gets no Awake. It exists in the scene only as copies made by
        // Instantiate.
        natMaker.prefab = Engine.Prefab(Obj("IOSNat", tag: "IOSNat"));
        GameObject tgc = Obj("TwinGC", tag: "TwinGC");
        // The component is added before Prefab, so each copy carries a clone of it; Engine.Copy
        // clones every component except the Transform.
        tgc.AddComponent<TwinUMGameMan>();
        natMaker.tgcprefab = Engine.Prefab(tgc);
        Obj("GoToMenu").AddComponent<GoToMenu>();
        Obj("StuffMaker").AddComponent<StuffMaker>();
        Obj("Stuff", tag: "Stuff").AddComponent<Stuff>();
        Obj("InitPage").AddComponent<InitPage>();
        Obj("RateMyAppAdvanced").AddComponent<RateMyAppAdvanced>();
    }

    private static void MenuScene()
    {
        Menu menu = Obj("Menu", tag: "Menu").AddComponent<Menu>();
        GameObject options = Obj("Options", tag: "Options");
        options.AddComponent<Options>();
        menu.prefab = Engine.Prefab(options);
        menu.hardness = Label("hardness");
        menu.CredTimes = Label("CredTimes");
        menu.CredAmount = Label("CredAmount");
        // These buttons are kept only by name: tap finds them through Engine.Objects. The buttons
        // further down are also handed to Menu as game objects.
        Button("Hover1", menu.Hover1);
        Button("Hover2", menu.Hover2);
        Button("NormalS", menu.NormalS);
        Button("FastS", menu.FastS);
        Button("PlayLev", menu.PlayLev);
        Button("Instructions", menu.Instructions);
        Button("ChoosePlayerButton", menu.ChoosePlayerButton);
        menu.leaderboardsbutton = Button("LeaderboardsClick", menu.LeaderboardsClick).gameObject;
        menu.achievementsbutton = Button("AchievementsClick", menu.AchievementsClick).gameObject;
        menu.sparklesbutton1 = Button("Sparkles", menu.Sparkles).gameObject;
        // The label is a child of the Sparkles button, so activeInHierarchy hides it whenever that
        // button's object is inactive.
        menu.sparklesbutt = Label("sparklesbutt", menu.sparklesbutton1);
    }

    private static void InstructionsScene()
    {
        // The handler is a method of the Instructions component on its own object, made within
        // this expression; the button is not its child.
        Button("BackToMenu", Obj("Instructions").AddComponent<Instructions>().BackToMenu);
    }

    /// <summary>Build index 1 has one hoverboard, 2 has two; the front one is the Leader that counts gates.</summary>
    private static void RoundScene()
    {
        bool two = Engine.Scene == 2;
        Game game = Obj("Game").AddComponent<Game>();
        // This is the module that TakesTap in Program finds first. While it is disabled, no button
        // in this round takes a tap.
        game.inputmod = Obj("EventSystem").AddComponent<StandaloneInputModule>();
        game.share = Obj("Share").AddComponent<Share>();
        game.ad51 = Obj("Ad5").AddComponent<Ad5>();
        GameObject crash = Obj("crash effect");
        crash.AddComponent<SpriteRenderer>();
        // crash leaves the scene as a prefab after its SpriteRenderer is added, so copies carry a
        // renderer; the crash variable still holds the original that both boards receive.
        Engine.Prefab(crash);
        // One set of 40 blank sprites, avatar 0 to avatar 39, shared by both boards; the count
        // matches the 40 names in Avatars.
        Sprite[] avatars = Sprites(40);

        // With one board, hover1 is the Leader (!two is true). With two, hover1 stays Untagged and
        // hover2 gets the tag.
        game.hover1 = Board("hover1", -1.98963f, !two);
        // Hover is added after Board has made the SpriteRenderer that GetComponent below finds.
        // Its Awake waits for the end of the build, when all four fields are set.
        game.hover12 = game.hover1.AddComponent<Hover>();
        game.hover12.game = game;
        game.hover12.prefab = crash;
        game.hover12.sprites = avatars;
        game.hover12.spriteRen = game.hover1.GetComponent<SpriteRenderer>();
        // With one board, hover2 and hover22 stay null.
        if (two) {
            game.hover2 = Board("hover2", -0.94543f, true);
            game.hover22 = game.hover2.AddComponent<Hover2>();
            game.hover22.game = game;
            game.hover22.prefab = crash;
            game.hover22.sprites = avatars;
            game.hover22.spriteRen = game.hover2.GetComponent<SpriteRenderer>();
        }
        // In a one-board round the Where drops the null hover2, since a null Object reads false.
        // That leaves one ParticleSystem for index 1 and two for index 2, each found on the
        // sparkles child that Board adds.
        game.parts = new[] { game.hover1, game.hover2 }.Where(h => h).Select(h => h.GetComponentInChildren<ParticleSystem>()).ToArray();

        // Each gate is a trigger across its gap, with solid parts above and below; each one's
        // othergate is the gate before it in the cycle.
        game.gateobs = new[] { GateObj("Gate"), GateObj("Gate2"), GateObj("Gate3"), GateObj("Gate4") };
        game.gateobj1 = game.gateobs[0].AddComponent<Gate>();
        game.gateobj1.game = game;
        game.gateobj1.othergate = game.gateobs[3];
        game.gateobj2 = game.gateobs[1].AddComponent<Gate2>();
        game.gateobj2.game = game;
        game.gateobj2.othergate = game.gateobs[0];
        // Only Gate2 and Gate4 get a star. Obj's offsets default to zero, so the star sits at its
        // gate's own position.
        game.gateobj2.star = Obj("star", game.gateobs[1]).AddComponent<SpriteRenderer>();
        game.gateobj3 = game.gateobs[2].AddComponent<Gate3>();
        game.gateobj3.game = game;
        game.gateobj3.othergate = game.gateobs[1];
        game.gateobj4 = game.gateobs[3].AddComponent<Gate4>();
        game.gateobj4.game = game;
        game.gateobj4.othergate = game.gateobs[2];
        game.gateobj4.star = Obj("star", game.gateobs[3]).AddComponent<SpriteRenderer>();

        GameObject panels = Obj("panels");
        // panels sits at the origin. The two 20 by 5.4 solids at y 4.7 and -4.7 cover y 2.0 to 7.4
        // and -7.4 to -2.0, which leaves open the band from -2.0 to 2.0.
        game.panel1s = new[] { Solid(Obj("panel1", panels, "Gate", 0, 4.7f), 20f, 5.4f) };
        game.panel2s = new[] { Solid(Obj("panel2", panels, "Gate", 0, -4.7f), 20f, 5.4f) };

        game.gatesNum = Label("gatesNum");
        game.goesText = Label("goesText");
        game.totalcred = Label("totalcred");
        game.credstring = Label("credstring");
        game.highscorebit = Label("highscorebit");
        // These buttons start inactive, so they are missing from Engine.Objects and tap prints No
        // button until a script calls SetActive(true) on them.
        game.retryButton = Button("RetryButton", game.RetryButton, shown: false).gameObject;
        game.backButton = Button("BackButton", game.BackButton, shown: false).gameObject;
        game.doAdButton1 = Button("Replayed", game.Replayed, shown: false).gameObject;
        game.ReplayedButton1 = Button("ReplayedPressed", game.ReplayedPressed, shown: false).gameObject;
        // The handler belongs to the Share component made above, not to Game.
        game.shareButton = Button("ShareSocialMedia", game.share.ShareSocialMedia, shown: false).gameObject;
    }

    private static GameObject Board(string name, float x, bool leader)
    {
        GameObject board = Solid(Obj(name, tag: leader ? "Leader" : "Untagged", x: x), 0.6f, 0.3f);
        // The particle system sits on a child, which GetComponentInChildren in RoundScene reaches
        // through the children.
        Obj("sparkles", board).AddComponent<ParticleSystem>();
        return board;
    }

    private static GameObject GateObj(string name)
    {
        // Every gate starts at x 30, so all four begin at the same place.
        GameObject gate = Obj(name, x: 30f);
        // Against a board's 0.6 by 0.3 box, Engine sends OnTriggerEnter2D once |dx| < (0.6 + 0.3)
        // / 2 = 0.45 and |dy| < (0.3 + 1.5) / 2 = 0.9.
        Box(gate, 0.3f, 1.5f).isTrigger = true;
        // Top and bottom are 0.3 by 6 and centred at ±3.75, so they cover 0.75 to 6.75 and -6.75
        // to -0.75 from the gate's centre. The 1.5 gap between them matches the trigger's height.
        Solid(Obj(name + " top", gate, "Gate", 0, 3.75f), 0.3f, 6f);
        Solid(Obj(name + " bottom", gate, "Gate", 0, -3.75f), 0.3f, 6f);
        return gate;
    }

    private static void AvatarScene()
    {
        PlayerChoose choose = Obj("PlayerChoose").AddComponent<PlayerChoose>();
        choose.charnames = Avatars;
        choose.sprites = Sprites(40);
        // Each avatar's onClick is the PlayerChoose method of the same name, bound by reflection.
        // CreateDelegate throws ArgumentException for a name with no matching parameterless void
        // method, and the build stops there.
        choose.buttons = Avatars.Select(a => Button(a, (Action)Delegate.CreateDelegate(typeof(Action), choose, a))).ToArray();
        foreach (Button b in choose.buttons) {
            // Each avatar button gets a child label named after it, for example "Cat label"; the
            // labels are not stored.
            Label(b.gameObject.name + " label", b.gameObject);
        }
        choose.CredAmount = Label("CredAmount");
        choose.backbutton = Button("BackToMenu", choose.BackToMenu);
        choose.choosebutton1 = Button("Choose1", choose.Choose1);
        choose.choosebutton2 = Button("Choose2", choose.Choose2);
        choose.unlockrandombutton = Button("UnlockRandom", choose.UnlockRandom);
        choose.unlockbutttext = Label("unlockbutttext", choose.unlockrandombutton.gameObject);
        // restorebutton has no Button component, so tap never presses it.
        choose.restorebutton = Obj("restorebutton");
        // The panels start inactive, so their children, buttons included, stay out of
        // Engine.Objects until a script activates the panel.
        choose.notenoughcreds = Panel("notenoughcreds");
        Label("notenoughtext", choose.notenoughcreds).text = "Not enough credits";
        Button("CloseNotEnoughCreds", choose.CloseNotEnoughCreds, choose.notenoughcreds);
        choose.isenoughcreds = Panel("isenoughcreds");
        choose.unlockimage = Obj("unlockimage", choose.isenoughcreds).AddComponent<Image>();
        choose.unlocktext = Label("unlocktext", choose.isenoughcreds);
        // This close button starts inactive inside its panel, so it needs its own SetActive as
        // well as the panel's.
        choose.charclosebutton = Button("CloseIsEnoughCreds", choose.CloseIsEnoughCreds, choose.isenoughcreds, false);
        choose.buycharwindow = Panel("buycharwindow");
        choose.buyimage = Obj("buyimage", choose.buycharwindow).AddComponent<Image>();
        choose.buytext = Label("buytext", choose.buycharwindow);
    }

    private static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", float x = 0, float y = 0)
    {
        // The tag is set after the constructor has already added the object to Engine's list. x
        // and y are local, so a child's position is its parent's position plus these.
        GameObject go = new GameObject(name, parent) { tag = tag };
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static GameObject Panel(string name)
    {
        GameObject panel = Obj(name);
        panel.SetActive(false);
        return panel;
    }

    private static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

    /// <summary>
    /// The Image gives button.image a value, and Show reads its colour for (grey). SetActive(false)
    /// during a build calls Leave, which returns at once then, so no OnDisable is sent.
    /// </summary>
    private static Button Button(string name, Action onClick, GameObject parent = null, bool shown = true)
    {
        GameObject go = Obj(name, parent);
        Button button = go.AddComponent<Button>();
        button.image = go.AddComponent<Image>();
        button.onClick = onClick;
        go.SetActive(shown);
        return button;
    }

    private static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = "avatar " + i }).ToArray();

    private static BoxCollider2D Box(GameObject go, float width, float height)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// A SpriteRenderer paired with a non-trigger box: Show lists the object with its position, and
    /// contacts with other solids come as OnCollisionEnter2D.
    /// </summary>
    private static GameObject Solid(GameObject go, float width, float height)
    {
        go.AddComponent<SpriteRenderer>();
        Box(go, width, height);
        return go;
    }
}
