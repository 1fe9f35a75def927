// The start: does Unity's part and no more. It builds the objects, components and inspector values
// that the game's scene would hold, makes the click a player would for each typed command, runs
// frames for a few simulated seconds and prints what the screen shows. The game's logic is in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// All state is static: the scene builders fill the fields, and Command, the click methods and
/// Screen read them, so the process holds one game at a time.
/// </summary>
public static class Program
{
    /// <summary>
    /// With the stub's fixed 1/60 s frame, RunFrames(3) stops at 3 - 1/120 s past the start time,
    /// so it runs exactly 180 frames. The half-frame margin keeps float rounding from adding a
    /// 181st.
    /// </summary>
    const float SecondsPerCommand = 3;

    // What the scene holds, found again by each click.
    static HandManagerScript hand;
    static BetController betController;
    static LabelEditor labels;
    static BetImagesManager bets;
    /// <summary>
    /// Chip value to chip object. It is refilled on every build of the Game scene.
    /// </summary>
    static readonly Dictionary<int, GameObject> chips = new Dictionary<int, GameObject>();
    static GameObject dealButton, clearButton;
    static Animation bannerAnimation;
    static GambleButtonScript gambleButton;
    static EarnButton earnButton;
    static AdjustBetSettingsButton adjustButton;
    static AdjustBet adjustBet;
    /// <summary>
    /// How many Animation plays of the hand-info label and the banner Screen has already reported.
    /// A later play shows up only once.
    /// </summary>
    static int seenFlashes, seenBanners;
    /// <summary>
    /// Set only by BuildGamble. Command and Screen pick the gamble layout whenever it is not null.
    /// </summary>
    static GambleManager gamble;
    static readonly Dictionary<string, GameObject> gambleButtons = new Dictionary<string, GameObject>();
    static AdDoubleButton doubleButton;

    public static void Main(string[] args)
    {
        // The optional argument is a mode name in any case ("joker" gives Joker). A name that
        // matches no member makes Enum.Parse throw, and with no argument the game plays Deuces
        // Wild.
        Start(args.Length > 0 ? Enum.Parse<GameMode>(args[0], true) : GameMode.DeucesWild);
        Console.WriteLine(Screen());
        string line;
        // Ends at end of input or on "quit" with surrounding spaces. Command itself has no quit
        // case.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Command(line));
        }
    }

    public static void Start(GameMode mode)
    {
        // The lambda captures the mode, so every later load of "Game" rebuilds with the same mode.
        Engine.RegisterScene("Game", () => BuildGame(mode));
        Engine.RegisterScene("Gamble", BuildGamble);
        // Unity finishes a LoadScene during the next frame, so the RunFrames after it is what runs
        // BuildGame and fills the fields Screen reads.
        SceneManager.LoadScene("Game");
        Engine.RunFrames(SecondsPerCommand);
    }

    /// <summary>One typed command: the click, a few seconds of frames, then the screen.</summary>
    public static string Command(string line)
    {
        // Empty entries are dropped, so "chip   25" splits into the same two words as "chip 25".
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A command fails on an unknown word or when a case's "when" guard rejects its argument.
        // It then runs no frames and returns only the help for the current layout.
        if (!(gamble == null ? GameClick(words) : GambleClick(words)))
        {
            return gamble == null
                ? "commands: chip 5|10|25|50|100, clear, adjust, slide N, close, deal, hold 1-5, earn, gamble, quit"
                : "commands: pick low|high|black|red, double, collect, quit";
        }
        Engine.RunFrames(SecondsPerCommand);
        return Screen();
    }

    static bool GameClick(string[] words)
    {
        // A missing or non-numeric second word leaves number at 0. That matches no chip and is
        // outside 1-5 for hold, but "slide" with no number sets the slider to 0.
        int.TryParse(words.ElementAtOrDefault(1), out var number);
        switch (words.FirstOrDefault())
        {
            // The guard sends "chip 7" to default, which returns false, so Command answers with
            // the help text.
            case "chip" when chips.ContainsKey(number):
                Click(chips[number], () =>
                {
                    // The animation and the bet increase both sit inside the handler, so neither
                    // happens while the chip's button is not interactable.
                    chips[number].GetComponent<ChipAnimator>().AnimateToBets();
                    IncreaseBetBy(number)();
                });
                return true;
            case "clear": Click(clearButton, betController.ClearBet); return true;
            case "adjust": Click(adjustButton.gameObject, adjustButton.ShowAdjustBetMenu); return true;
            // The slider is set directly, with no interactable check, but only while the adjust
            // menu is active.
            case "slide" when adjustBet.gameObject.activeInHierarchy: adjustBet.betSlider.value = number; return true;
            // Closing just deactivates the menu. No button or script handler is involved.
            case "close": adjustBet.gameObject.SetActive(false); return true;
            case "deal": Click(dealButton, hand.Deal); return true;
            // Hold 1-5 maps to cards[0..4]. OnMouseUp is called the way a click on the card would
            // call it, and the card's own script decides whether the hold takes.
            case "hold" when number >= 1 && number <= 5: hand.cards[number - 1].OnMouseUp(); return true;
            case "earn": Click(earnButton.gameObject, earnButton.ShowEarnCoinsAd); return true;
            // The handler loads the Gamble scene. The next frames build it through BuildGamble,
            // which sets gamble, so later commands go to GambleClick.
            case "gamble": Click(gambleButton.gameObject, MenuSingleton.Instance.StartGamble); return true;
            default: return false;
        }
    }

    static bool GambleClick(string[] words)
    {
        var option = words.ElementAtOrDefault(1) ?? "";
        switch (words.FirstOrDefault())
        {
            case "pick" when new[] { "low", "high", "black", "red" }.Contains(option):
                Click(gambleButtons[option], () => gamble.SetGameOption(option));
                return true;
            case "double": Click(doubleButton.gameObject, doubleButton.ShowDoubleWinnigsAd); return true;
            case "collect": Click(gambleButtons["collect"], gamble.Collect); return true;
            default: return false;
        }
    }

    /// <summary>
    /// GameClick only calls this with a key of chips, so the default arm is reached only for 100.
    /// </summary>
    static Action IncreaseBetBy(int chip) => chip switch
    {
        5 => betController.IncreaseBetByFive,
        10 => betController.IncreaseBetByTen,
        25 => betController.IncreaseBetByTwentyFive,
        50 => betController.IncreaseBetByFifty,
        _ => betController.IncreaseBetByHundred,
    };

    /// <summary>A button that is not interactable takes no click.</summary>
    static void Click(GameObject button, Action handler)
    {
        // GetComponentInChildren also checks the object itself. That covers plain buttons and
        // ExtraButton's, whose Button sits on a child.
        if (button.GetComponentInChildren<Button>().interactable) handler();
    }

    public static string Screen()
    {
        if (gamble != null)
        {
            // The banner is looked up by type on every call, not kept in a field.
            var banner = Object.FindObjectOfType<GambleBanner>().GetComponent<Image>();
            return string.Join(Environment.NewLine, new[]
            {
                "stake " + gamble.cashLabel.text,
                "cards: " + string.Join(" ", gamble.transform.Cast<Transform>()
                    .Select(t => t.GetComponentInChildren<GambleCard>()).Where(c => c != null)
                    .Select(c => c.GetComponent<SpriteRenderer>().sprite.name)),
                "banner: " + (banner.enabled ? banner.sprite.name : ""),
                "buttons: " + (doubleButton.GetComponent<Button>().interactable ? "double" : ""),
            });
        }
        // This counts every Play of the label's Animation. For example, a deal refused for lack of
        // a bet plays it once, so info is 1 against seenFlashes 0 and "(flashes)" is shown. The
        // next Screen sees 1 against 1 and does not repeat it.
        var info = labels.handInfoLabel.GetComponent<Animation>().played.Count;
        var lines = new List<string>
        {
            $"cash {labels.cashLabel.text}   bet {labels.betLabel.text}   {labels.levelLabel.text} ({labels.levelCounterLabel.text} XP)",
            "hand info: " + labels.handInfoLabel.text + (info > seenFlashes ? " (flashes)" : ""),
            "cards: " + string.Join(" ", hand.cards.Select(c => c.renderer.sprite.name + (c.ShouldHold ? "[held]" : ""))),
            "chips: " + string.Join(" ", bets.transform.Cast<Transform>().Select(t => t.GetComponent<Image>()).Where(i => i.enabled).Select(i => i.sprite.name)),
        };
        seenFlashes = info;
        // The banner line appears only on the first Screen after a new banner play. It then shows
        // the banner's Winnings text.
        if (bannerAnimation.played.Count > seenBanners)
        {
            lines.Add("banner: " + bannerAnimation.GetComponentInChildren<Text>().text);
            seenBanners = bannerAnimation.played.Count;
        }
        // A button is listed only while its Button child is interactable. ExtraButton starts both
        // buttons not interactable.
        var shown = new[] { ("gamble", gambleButton.gameObject), ("earn", earnButton.gameObject) }
            .Where(b => b.Item2.GetComponentInChildren<Button>().interactable).Select(b => b.Item1);
        lines.Add("buttons: " + string.Join(" ", shown));
        // The slider and amount line appears only while the adjust menu is active.
        if (adjustBet.gameObject.activeInHierarchy)
        {
            var slider = adjustBet.betSlider;
            lines.Add($"adjust bet: slider {slider.value} of {slider.minValue}..{slider.maxValue}, {adjustBet.betAmountText.text}");
        }
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>
    /// Components are added in the order given. A null parent leaves the object at the root.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        foreach (var type in components) gameObject.AddComponent(type);
        return gameObject;
    }

    static Text Label(string name, Transform parent = null) => Make(name, parent, typeof(Text)).GetComponent<Text>();

    /// <summary>An extra button: its script and Animation, with a Button child that starts hidden.</summary>
    static T ExtraButton<T>(string name) where T : Component
    {
        // The script and its Animation sit on the outer object, and the clickable Button sits on a
        // child. Click and Screen reach it through GetComponentInChildren.
        var button = Make(name, null, typeof(Animation), typeof(T));
        Make("Button", button.transform, typeof(Button)).GetComponent<Button>().interactable = false;
        return button.GetComponent<T>();
    }

    /// <summary>The Theme with blank placeholder art named as the cards'; returns the card back.</summary>
    static Sprite BuildTheme()
    {
        var theme = Make("Theme", null, typeof(Theme)).GetComponent<Theme>();
        // 13 values times 4 suit letters gives 52 face names. The three extra names bring the
        // total to 55 sprites.
        var art = new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" }
            .SelectMany(v => new[] { "l", "b", "d", "s" }.Select(s => "AVP_CB_" + v + s))
            .Concat(new[] { "AVP_CB_JKR", "AVP_CB_deuces", "card_back" });
        theme.cardSprites = art.Select(n => new Sprite { name = n }).ToArray();
        // The last name is "card_back", so this returns the card back that every card starts with.
        return theme.cardSprites.Last();
    }

    /// <summary>
    /// A holder whose Animator's clips call the holder's animation events, with its card as a child;
    /// returns the card.
    /// </summary>
    static GameObject CardHolder(Type holderScript, Type cardScript, string exitEvent, Sprite cardBack, Transform parent)
    {
        // The holder's Animator clips, not the card, carry the animation events.
        // SetTrigger("Exit"), for example, sends PlaySlideSound and then exitEvent to the scripts
        // on the holder.
        var holder = Make("CardHolder", parent, holderScript, typeof(Animator));
        holder.GetComponent<Animator>().clips = new Dictionary<string, string[]>
        {
            ["Rotate"] = new[] { "PlayFlipSound", "ShowCardSprite" },
            ["Exit"] = new[] { "PlaySlideSound", exitEvent },
        };
        var card = Make("Card", holder.transform, typeof(SpriteRenderer), cardScript);
        card.GetComponent<SpriteRenderer>().sprite = cardBack;
        return card;
    }

    static void BuildGamble()
    {
        var cardBack = BuildTheme();
        var manager = Make("GambleManager", null, typeof(CardToolbox), typeof(GambleManager));
        gamble = manager.GetComponent<GambleManager>();
        gamble.cashLabel = Label("Stake");
        // One card already sits under the manager when the scene starts.
        CardHolder(typeof(GambleCardHolder), typeof(GambleCard), "ReleaseCard", cardBack, manager.transform);
        // A second, separate root holder serves as the prefab the manager clones.
        gamble.cardPrefab = Engine.Prefab(CardHolder(typeof(GambleCardHolder), typeof(GambleCard), "ReleaseCard", cardBack, null).transform.parent.gameObject);

        var banner = Make("GambleBanner", null, typeof(Image), typeof(AudioSource), typeof(Animator), typeof(GambleBanner)).GetComponent<GambleBanner>();
        banner.winImage = new Sprite { name = "win" };
        banner.loseImage = new Sprite { name = "lose" };

        doubleButton = Make("AdDoubleButton", null, typeof(Animator), typeof(Button), typeof(AdDoubleButton)).GetComponent<AdDoubleButton>();
        // The double button starts not interactable, so Screen lists no "double" until gamble code
        // enables it.
        doubleButton.GetComponent<Button>().interactable = false;
        doubleButton.GambleManager = gamble;

        // The dictionary is static and outlives the scene. Clearing it drops entries left by an
        // earlier Gamble load before the new buttons are stored.
        gambleButtons.Clear();
        foreach (var name in new[] { "low", "high", "black", "red", "collect" })
        {
            gambleButtons[name] = Make(name, null, typeof(Button));
        }
    }

    static void BuildGame(GameMode mode)
    {
        // Engine runs Awake and OnEnable only after the builder returns, so the mode is already
        // set when GameManager wakes.
        Make("GameManager", null, typeof(GameManager)).GetComponent<GameManager>().GameMode = mode;

        Make("MenuSingleton", null, typeof(MenuSingleton));
        var cardBack = BuildTheme();

        // GameScript, LabelEditor and BetController share one object. HandManagerScript finds
        // GameScript with FindObjectOfType.
        var game = Make("Game", null, typeof(GameScript), typeof(LabelEditor), typeof(BetController));
        labels = game.GetComponent<LabelEditor>();
        labels.cashLabel = Label("Cash");
        labels.betLabel = Label("Bet");
        labels.levelLabel = Label("Level");
        labels.levelCounterLabel = Label("LevelCounter");
        labels.handInfoLabel = Label("HandInfo");
        // LabelEditor.AnimateHandInfo plays this Animation, and Screen counts its plays.
        labels.handInfoLabel.gameObject.AddComponent<Animation>();
        // The new label's Animation starts with an empty play list, so both counts start again at
        // 0.
        seenFlashes = seenBanners = 0;

        bets = Make("Bets", null, typeof(BetImagesManager)).GetComponent<BetImagesManager>();
        bets.tracker = Make("Tracker").transform;
        bets.smallChipPrefab = Engine.Prefab(Make("SmallChip", null, typeof(Image)));
        // Each chip sprite is named after its value, so Screen's "chips:" line shows the values of
        // the shown chip images.
        bets.chipSprites = new[] { "5", "10", "25", "50", "100" }
            .Select(n => new BetImagesManager.NamedImage { name = n, image = new Sprite { name = n } }).ToArray();
        betController = game.GetComponent<BetController>();
        betController.betImageManager = bets;

        // As with the gamble buttons, the static map is refilled on each Game build.
        chips.Clear();
        foreach (var value in new[] { 5, 10, 25, 50, 100 })
        {
            var chip = Make("Chip" + value, null, typeof(Image), typeof(Button), typeof(AudioSource), typeof(ChipAnimator));
            // x = value/25 - 2 puts the chips in a row: 5 at -1.8, 10 at -1.6, 25 at -1, 50 at 0
            // and 100 at 2, all at y = -3.
            chip.transform.position = new Vector3(value / 25f - 2, -3);
            chip.GetComponent<ChipAnimator>().ToPosition = bets.transform;
            chips[value] = chip;
        }
        dealButton = Make("DealButton", null, typeof(Button), typeof(DealButtonScript));
        clearButton = Make("ClearButton", null, typeof(Button));

        var handObject = Make("Hand", null, typeof(HandManagerScript), typeof(CardToolbox));
        hand = handObject.GetComponent<HandManagerScript>();
        hand.cards = new CardScript[5];
        for (int i = 0; i < 5; i++)
        {
            var card = CardHolder(typeof(CardHolder), typeof(CardScript), "ShowBackSprite", cardBack, handObject.transform);
            hand.cards[i] = card.GetComponent<CardScript>();
            hand.cards[i].holdMarker = Make("HoldMarker", card.transform, typeof(SpriteRenderer));
        }

        var banner = Make("Banner", null, typeof(Image), typeof(Animation), typeof(AudioSource), typeof(Banner));
        Label("Winnings", banner.transform);
        // Reflection fills every public Sprite field Banner declares with a placeholder named
        // after the field, without listing the fields here.
        foreach (var field in typeof(Banner).GetFields().Where(f => f.FieldType == typeof(Sprite)))
        {
            field.SetValue(banner.GetComponent<Banner>(), new Sprite { name = field.Name });
        }
        banner.GetComponent<Banner>().InfoText = labels.handInfoLabel.GetComponent<Animation>();
        bannerAnimation = banner.GetComponent<Animation>();
        hand.banner = banner.GetComponent<Banner>();

        // Program and the hand share the same button scripts: the hand shows and hides them, and
        // Program clicks them and reads their state.
        gambleButton = hand.gambleButton = ExtraButton<GambleButtonScript>("GambleButton");
        earnButton = hand.earnButton = ExtraButton<EarnButton>("EarnButton");
        earnButton.GameScript = game.GetComponent<GameScript>();

        var menu = Make("AdjustBetMenu", null, typeof(MenuDialog), typeof(AdjustBet));
        adjustBet = menu.GetComponent<AdjustBet>();
        adjustBet.betSlider = Make("Slider", menu.transform, typeof(Slider)).GetComponent<Slider>();
        adjustBet.betAmountText = Label("BetAmount", menu.transform);
        adjustBet.betController = betController;
        // LoadNow skips waking objects that are inactive when the build ends. AdjustBet therefore
        // gets Awake and OnEnable only once the menu is activated.
        menu.SetActive(false);
        adjustButton = Make("AdjustBetButton", null, typeof(Button), typeof(AdjustBetSettingsButton)).GetComponent<AdjustBetSettingsButton>();
        adjustButton.gameScript = game.GetComponent<GameScript>();
        adjustButton.adjustBetMenu = menu.GetComponent<MenuDialog>();
        adjustButton.labelEditor = labels;
    }
}
