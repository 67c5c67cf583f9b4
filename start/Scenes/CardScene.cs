// Scene builder: the card game A2 (build index 5, "card"). mainLogicATwo on `card`; twelve card
// buttons you hold to stake the chip (buttonHoldATwo), twelve typed stake fields
// (buttonHolldInputField), the advance-draw panel (cardGameAdvance), the scan and last results
// (infoAB), and the wheel's effects.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the card screen in one pass; cardArt, the coin prefab, the chip tray and the keyboard
/// focus object are each created once and then shared by every card button, field or result slot
/// that needs them.
/// </summary>
public static class CardScene
{
    /// <summary>The twelve cards in the order of infoAB.imageRef (the server's result index).</summary>
    public static readonly string[] Cards = { "JS", "JD", "JC", "JH", "QS", "QD", "QC", "QH", "KS", "KD", "KC", "KH" };

    /// <summary>The selected chip's value: scene data, as nothing in the code picks a chip.</summary>
    public const float Chip = 1000f;

    public static void Build()
    {
        // a2Api builds every request from loginID.url when the call runs, so setting it here,
        // before mainLogicATwo.Start fires, points the balance, last-result and ticket calls at
        // the card host.
        loginID.url = "https://card.lottery.example/Home/";
        // cardArt is filled in Cards order, so index i is the same card for the buttons below and
        // for infoAB.imageRef; a server result of 11 therefore shows the art of button 11, "KH".
        Sprite[] cardArt = new Sprite[Cards.Length];
        for (int i = 0; i < Cards.Length; i++)
        {
            cardArt[i] = Make.Sprite("card_" + Cards[i]);
        }

        GameObject root = Make.Obj("card", null);
        mainLogicATwo main = root.AddComponent<mainLogicATwo>();
        // Every release of a card button stakes this one chip value, since nothing else writes
        // chipMoney.
        main.chipMoney = Chip;
        main.mainMoneyText = Make.Text("balance", root);
        main.betText = Make.Text("bet", root, "0");
        main.ticketScanText = Make.Text("ticket", root);
        main.touchDisable = Make.Image("touchDisable", root).gameObject;
        // Make.Image creates the blocker active, so it is turned off here and the board starts
        // open to input.
        main.touchDisable.SetActive(false);

        // Card buttons: hold to spawn a coin flying from the chip tray, release to stake the chip.
        GameObject prefabs = Make.Prefabs("cardPrefabs");
        // The coin lives under the inactive prefab holder, so it stays hidden and only the copies
        // made from it appear.
        GameObject coin = Make.Image("coin", prefabs, Make.Sprite("coin")).gameObject;
        coin.AddComponent<destroyCoins>();
        GameObject tray = Make.Obj("chipTray", root);
        // Every card button gets this tray as its passer, so all coins start from the same point
        // below the cards.
        tray.transform.position = new Vector3(0, -400, 0);
        GameObject cards = Make.Obj("cards", root);
        for (int i = 0; i < Cards.Length; i++)
        {
            GameObject go = Make.Obj(Cards[i], cards);
            // The twelve cards are spaced 100 apart around the centre: i = 0 sits at x = -550 and
            // i = 11 at x = 550.
            go.transform.position = new Vector3(-550 + 100 * i, 0, 0);
            buttonHoldATwo chip = go.AddComponent<buttonHoldATwo>();
            chip.image = go.AddComponent<Image>();
            chip.image.sprite = cardArt[i];
            chip.moneyText = Make.Text("money", go);
            chip.names = Cards[i];
            // The button's index follows Cards and cardArt, so a stake on button i is on the same
            // card as result index i.
            chip.lastButtonPress = i;
            chip.Atwo = main;
            chip.coinAnim = coin;
            chip.passer = tray;
        }

        // Typed stakes: one field per card, ten points a unit.
        keyboardCard keys = Make.Add<keyboardCard>("keyboard", root);
        GameObject fields = Make.Obj("fields", root);
        for (int i = 0; i < Cards.Length; i++)
        {
            TMP_InputField field = Make.Input(Cards[i], fields);
            // nameInt i ties the typed stake to the card at the same index as the button above it.
            buttonHolldInputField typed = field.gameObject.AddComponent<buttonHolldInputField>();
            typed.inputField = field;
            typed.nameInt = i;
            // All twelve fields share one keyboardCard, so its field value holds whichever card
            // field was selected last.
            typed.ky = keys;
            typed.funtarget = main;
            field.onEndEdit.AddListener(text => typed.inputMoney());
            field.onSelect.AddListener(text => typed.onselect());
            field.onDeselect.AddListener(text => typed.onDeselect());
        }

        // Advance draws: the panel lists the coming draws (52 rows) when it opens.
        GameObject panel = Make.Obj("advance", root, false);
        cardGameAdvance adv = panel.AddComponent<cardGameAdvance>();
        main.advBet = adv;
        adv.mainParent = panel;
        adv.MainLogic = main;
        adv.totalText = Make.Text("total", panel);
        adv.selectedText = Make.Text("selected", panel);
        adv.selectNums = Make.Input("numbers", panel);
        // numSelect runs when editing of the count ends, not on each keystroke.
        adv.selectNums.onEndEdit.AddListener(text => adv.numSelect());
        adv.allButton = Make.Button("all", panel, adv.selectAll, "All");
        Make.Button("clear", panel, adv.clearAll, "Clear");
        Make.Button("close", panel, adv.closeAdvancePanel, "OK");
        // Make.TimeToggles names each of its 52 toggles by its row index.
        adv.timeToogles = Make.TimeToggles(Make.Obj("rows", panel));
        colorChange pulse = Make.Button("advanceButton", root, adv.openAdvancePanel, "Advance").gameObject.AddComponent<colorChange>();
        // Make.Button already put an Image on the button, so colorChange tints the button's own
        // background.
        pulse.image = pulse.GetComponent<Image>();
        pulse.color = Color.white;

        // Scan and last results.
        infoAB info = Make.Add<infoAB>("info", root);
        info.wheelRot = main;
        info.imageRef = cardArt;
        info.invalid = Make.Sprite("status_invalid");
        info.counter = Make.Sprite("status_counter");
        info.lost = Make.Sprite("status_lost");
        info.deleted = Make.Sprite("status_deleted");
        info.winIm = Make.Sprite("status_win");
        info.notDeclared = Make.Sprite("status_notDeclared");
        info.alreadyClaimed = Make.Sprite("status_claimed");
        info.losetext = Make.Sprite("text_lose");
        info.invalidtext = Make.Sprite("text_invalid");
        info.lostText = Make.Sprite("text_lost");
        info.winImtext = Make.Sprite("text_win");
        info.notDecText = Make.Sprite("text_notDeclared");
        info.alreadyText = Make.Sprite("text_claimed");
        info.deleteText = Make.Sprite("text_deleted");
        info.scanNum = Make.Input("scan", root);
        // Listeners run in the order added: scanfunc gets the typed text first, then scanfuncOther
        // runs with no arguments.
        info.scanNum.onEndEdit.AddListener(info.scanfunc);
        info.scanNum.onEndEdit.AddListener(text => info.scanfuncOther());
        info.anim = Make.Obj("scanResult", root, false);
        info.winImage = Make.Image("status", info.anim);
        info.textIm = Make.Image("statusText", info.anim);
        info.ticketInfoText = Make.Obj("ticketInfo", info.anim);
        info.scanText = Make.Text("points", info.ticketInfoText);
        GameObject results = Make.Obj("results", root);
        // Five result slots, each an image with its own time text as a child.
        info.image = new Image[5];
        info.texts = new TextMeshProUGUI[5];
        for (int i = 0; i < 5; i++)
        {
            info.image[i] = Make.Image(i.ToString(), results);
            info.texts[i] = Make.Text("time", info.image[i].gameObject);
        }
        // Only the first slot blinks, and it starts blinking as soon as the scene is built.
        blinkAtwo blink = info.image[0].gameObject.AddComponent<blinkAtwo>();
        blink.image = info.image[0];
        blink.startBlink = true;
        Make.Button("resultsButton", root, info.results, "Results");

        // The wheel turns all the time; the sphere's spin animation ends on animStop.
        GameObject wheel = Make.Image("wheel", root, Make.Sprite("wheel")).gameObject;
        alwaysRotate turn = wheel.AddComponent<alwaysRotate>();
        turn.wheel = wheel.transform;
        sphereAnimScript3 sphere = Make.Image("sphere", root, Make.Sprite("sphere")).gameObject.AddComponent<sphereAnimScript3>();
        sphere.sphere = sphere.transform;
        sphere.rotPos = new float[Cards.Length];
        for (int i = 0; i < Cards.Length; i++)
        {
            // Each card gets an angle 30 degrees past the one before it, so the twelve cards fill
            // a full turn: JS at 0, KH at 330.
            sphere.rotPos[i] = i * 30f;
        }
    }
}
