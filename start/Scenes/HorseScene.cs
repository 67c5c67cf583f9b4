// Scene builders of the horse game: `horse` (index 6), the betting screen where the A2 chip
// buttons stake on ten horses and print2 prints the ticket, and `race` (index 7), where raceMain
// runs the horses and shows the last winner. Both talk to the horse host through mainLogicATwo2.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class HorseScene
{
    public const string Url = "https://horse.lottery.example/Home/";
    public static readonly string[] Names = { "Thunder", "Blaze", "Comet", "Storm", "Shadow", "Spirit", "Lightning", "Arrow", "Rocket", "Ace" };

    /// <summary>The chip value each press of a horse stakes.</summary>
    public const float Chip = 10;

    /// <summary>mainLogicATwo2 with the texts its Start writes; the rest is the caller's.</summary>
    static mainLogicATwo2 Logic(GameObject parent)
    {
        loginID.url = Url;
        mainLogicATwo2 logic = Make.Add<mainLogicATwo2>("mainLogic", parent);
        logic.mainMoneyText = Make.Text("balance", parent);
        logic.nextDrawText = Make.Text("nextDraw", parent);
        return logic;
    }

    public static void Build()
    {
        GameObject prefabs = Make.Prefabs();
        GameObject coin = Make.Obj("coin", prefabs);
        coin.AddComponent<Image>().sprite = Make.Sprite("coin");
        coin.AddComponent<destroyCoins>();

        GameObject screen = Make.Obj("horse", null);
        mainLogicATwo2 logic = Logic(screen);
        logic.chipMoney = Chip;
        logic.betText = Make.Text("bet", screen, "0");
        logic.touchDisable = Make.Obj("touchDisable", screen, false);

        // The ten horse chip buttons: pointer down spawns a coin, pointer up stakes the chip.
        GameObject horses = Make.Obj("horses", screen);
        logic.all = new buttonHoldATwo[Names.Length];
        for (int i = 0; i < Names.Length; i++)
        {
            Button button = Make.Button(i.ToString(), horses, null, Names[i]);
            buttonHoldATwo chip = button.gameObject.AddComponent<buttonHoldATwo>();
            chip.Atwo = logic;
            chip.names = Names[i];
            chip.lastButtonPress = i;
            chip.image = button.image;
            chip.moneyText = Make.Text("money", button.gameObject);
            chip.passer = Make.Obj("passer", button.gameObject);
            chip.coinAnim = coin;
            logic.all[i] = chip;
        }

        // print2 and the reprint panel with its eight rows.
        print2 printer = Make.Add<print2>("print", screen);
        printer.wheelrotation = logic;
        logic.printObj = printer;
        GameObject panel = Make.Obj("reprintPanel", screen, false);
        logic.reprintObj = panel;
        printer.reprintObj = new rePrintTwelve[8];
        for (int i = 0; i < 8; i++)
        {
            Button button = Make.Button("row" + i, panel, printer.pathSelect);
            rePrintTwelve row = button.gameObject.AddComponent<rePrintTwelve>();
            row.button = button;
            row.textName = Make.Text("name", button.gameObject);
            printer.reprintObj[i] = row;
        }
        Make.Button("Reprint", panel, printer.ReprintButton, "Reprint");
        Make.Button("View", panel, printer.ViewFile, "View");
        Make.Button("Close", panel, printer.closePrint, "Close");

        Make.Button("Print", screen, logic.printTicket, "Print");
        // Two persistent listeners: the panel's SetActive(true), then print2.reprint.
        Button open = Make.Button("ReprintList", screen, null, "Reprint");
        open.onClick.AddListener(() => panel.SetActive(true));
        open.onClick.AddListener(printer.reprint);
    }

    public static void BuildRace()
    {
        GameObject world = Make.Obj("race", null);
        mainLogicATwo2 logic = Logic(Make.Obj("hud", world));

        // The main camera carries cameraHelp and the shake Animator; the drone camera starts off.
        GameObject mainCamera = Make.Obj("mainCamera", world);
        Camera cam = mainCamera.AddComponent<Camera>();
        cameraHelp help = mainCamera.AddComponent<cameraHelp>();
        Animator shake = mainCamera.AddComponent<Animator>();
        GameObject drone = Make.Obj("droneCamera", world, false);
        drone.AddComponent<Camera>();

        // Ten horses in lanes along x, each running along z, with its number label.
        GameObject track = Make.Obj("horses", world);
        GameObject nums = Make.Obj("nums", world);
        horseSpeed[] horses = new horseSpeed[Names.Length];
        Transform[] labels = new Transform[Names.Length];
        for (int i = 0; i < Names.Length; i++)
        {
            horses[i] = Make.Add<horseSpeed>(Names[i], track);
            horses[i].transform.position = new Vector3(i * 0.3f, 0, 0);
            labels[i] = Make.Text(i.ToString(), nums, (i + 1).ToString()).transform;
        }

        GameObject final = Make.Obj("final", world, false);
        Image finalImage = Make.Image("image", final);

        raceMain race = world.AddComponent<raceMain>();
        race.horsespeed = horses;
        race.textNums = labels;
        race.camShake = shake;
        race.one = help;
        race.cam = cam;
        race.cineCamera = drone;
        race.closedDoors = Make.Obj("closedDoors", world);
        race.OpenDoors = Make.Obj("openDoors", world, false);
        race.finalObj = final;
        race.finalImage = finalImage;
        race.ims = new Sprite[Names.Length];
        for (int i = 0; i < Names.Length; i++)
        {
            race.ims[i] = Make.Sprite("horse" + i + " " + Names[i]);
        }
        race.mainlogic = logic;
    }
}
