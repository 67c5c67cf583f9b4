// Scene builder of the thousand (build index 1), Titos (2) and hockey (3) screens, and of tripleFun
// (4: the thousand screen with rowTripleFun on it): apiMain, thousandmainLogic and their helpers,
// with every object they read, sized as they index it, and each UI event wired to its handler as
// the scene's persistent listeners would be.
//
// Layout of the grid (ThousandKeyBoardControls.inp, 120 fields, 11 to a row for its 11-step moves):
// the column headers are 0 to 9; row r (0 to 9) starts with its row header at 10 + 11r and its ten
// cells follow, so cell N (row N/10, column N%10) is field 11 + N + N/10. Each header and cell object
// under "grid" is named by its field index (onselect and the headers parse it).
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class ThousandScene
{
    static readonly string[] Hosts = { null, "https://api0.lottery.example/Home/", "https://api1.lottery.example/Home/", "https://api2.lottery.example/Home/" };

    /// <summary>Scenes 1 (thousand), 2 (Titos) and 3 (hockey), by the build index being loaded.</summary>
    public static void Build()
    {
        Build(SceneManager.GetActiveScene().buildIndex, false);
    }

    /// <summary>
    /// tripleFun: the thousand screen (its objects, keys and host) and rowTripleFun on its grid.
    /// apiMain.Start takes sceneNum from the build index (4), so apiMain treats it as it treats every
    /// scene other than 2: results go through the hockey-style branch (five rows with draw times and
    /// today's date), which this scene therefore also carries.
    /// </summary>
    public static void BuildTripleFun()
    {
        thousandmainLogic logic = Build(1, true);
        Make.Add<rowTripleFun>("rowTripleFun", null).trip = logic;
    }

    static thousandmainLogic Build(int scene, bool tripleFun)
    {
        bool titos = scene == 2, hockey = scene == 3;
        int setCount = titos ? 20 : 10;
        loginID.url = Hosts[scene];

        // apiMain first: its Start sets sceneNum before thousandmainLogic's Start reads it.
        apiMain api = Make.Add<apiMain>("api", null);
        thousandmainLogic logic = Make.Add<thousandmainLogic>("logic", null);
        api.TmainLogic = logic;
        logic.apimain = api;
        logic.sceneNum = scene;
        logic.multiplier = hockey ? 10 : 2;
        logic.alphaNames = Enumerable.Range(0, setCount).Select(i => titos ? ((char)('A' + i)).ToString() : i.ToString()).ToList();
        logic.seriesBool = new bool[10];
        logic.setsBool = new bool[setCount];
        logic.rowInts = new int[setCount];
        logic.multiplyInts = Enumerable.Repeat(1, setCount).ToArray();
        logic.borderColor = Enumerable.Range(0, setCount).Select(i => Color.Lerp(Color.yellow, Color.green, i / (float)setCount)).ToArray();
        prefabsHolder = Make.Prefabs();

        // Balance, stake, draw and last ticket.
        GameObject hud = Make.Obj("hud", null);
        api.mainMoneyText = logic.mainmoneyText = Make.Text("balance", hud);
        logic.betText = Make.Text("bet", hud);
        logic.betDoubleText = Make.Text("points", hud);
        api.nextDrawText = Make.Text("nextDraw", hud);
        api.timetext = Make.Text("countdown", hud);
        api.playerID = Make.Text("player", hud);
        api.ticketNumPrint = Make.Text("lastTicket", hud);
        logic.previewText = Make.Text("preview", hud);
        logic.preview = logic.previewText.transform;
        if (titos)
        {
            api.lastPoints = Make.Text("lastPoints", hud);
            api.currentDraw = Make.Text("currentDraw", hud);
            api.messege = Make.Text("message", hud);
            api.getIm = Make.Image("banner", hud);
            api.getIm.gameObject.SetActive(false);
            api.messegeText = Make.Text("bannerText", hud);
        }
        if (hockey || tripleFun)
        {
            api.todayDate = Make.Text("today", hud);
        }

        // Last results: one text per set (thousand, shown series), per row (Titos), or the last five
        // draws with their times (hockey).
        GameObject results = Make.Obj("results", null);
        api.resultText = Make.Texts("", results, hockey ? 5 : setCount);
        if (hockey || tripleFun)
        {
            api.resultTimeText = Make.Texts("time", results, 5);
        }

        BuildGrid(logic);
        BuildSeriesAndSets(logic, scene);
        BuildChips(api, logic);
        BuildActions(api, logic, scene);
        BuildAdvance(api, logic, titos);
        BuildPrint(api, logic);
        BuildScan(api, !hockey);
        BuildResultsReport(api, scene);
        BuildMotor(api, logic, hockey);
        if (!titos)
        {
            // The draw-end kick (scene 3's; apiMain also reaches it in the other scenes but Titos).
            api.camOne = Make.Add<Camera>("camOne", null).gameObject;
            api.camTwo = Make.Add<Camera>("camTwo", null, false).gameObject;
            kickStart kick = Make.Add<kickStart>("kick", null);
            kick.kickAnim = Make.Add<Animator>("player", kick.gameObject);
            kick.camOne = api.camOne;
            kick.camTwo = api.camTwo;
            api.kickMain = kick;
        }
        return logic;
    }

    static GameObject prefabsHolder, actionsObj, modesObj;

    /// <summary>Popup shown by the code, closed by its OK button.</summary>
    static GameObject Popup(string name, string text)
    {
        GameObject popup = Make.Obj(name, null, false);
        Make.Text("text", popup, text);
        Make.Button("ok", popup, () => popup.SetActive(false), "OK");
        return popup;
    }

    static void BuildGrid(thousandmainLogic logic)
    {
        GameObject grid = Make.Obj("grid", null);
        logic.border = grid.AddComponent<Image>();
        ThousandKeyBoardControls keys = Make.Add<ThousandKeyBoardControls>("keyboard", null);
        keys.thousandml = logic;
        keys.inp = new TMP_InputField[120];
        logic.keyboardCon = keys;
        logic.allTarget = new buttonHoldTripleFun[100];
        logic.multBets = new multipleBets[20];
        for (int field = 0; field < 120; field++)
        {
            TMP_InputField input = Make.Input(field.ToString(), grid);
            keys.inp[field] = input;
            int col = field < 10 ? field : (field - 10) % 11 - 1;
            int row = field < 10 ? -1 : (field - 10) / 11;
            if (field < 10 || col < 0)
            {
                // Column headers are multBets 0 to 9 (even/odd hide them by column), rows 10 to 19.
                multipleBets header = input.gameObject.AddComponent<multipleBets>();
                header.thousandml = logic;
                header.tmpIn = input;
                header.tc = keys;
                bool column = field < 10;
                header.Name = column ? col : row * 10;
                logic.multBets[column ? col : 10 + row] = header;
                Make.Text("name", input.gameObject, column ? "col " + col : "row " + row);
                if (column)
                {
                    input.onEndEdit.AddListener(_ => header.verticalRows());
                    input.onSelect.AddListener(_ => header.selectInputfieldVertical());
                    input.onDeselect.AddListener(_ => header.selectInputfieldVerticalDeselect());
                }
                else
                {
                    input.onEndEdit.AddListener(_ => header.horiZontalRows());
                    input.onSelect.AddListener(_ => header.selectInputfieldHorizontal());
                    input.onDeselect.AddListener(_ => header.selectInputfieldHorizontaDeselect());
                }
                continue;
            }
            int n = row * 10 + col;
            buttonHoldTripleFun cell = input.gameObject.AddComponent<buttonHoldTripleFun>();
            cell.funtarget = logic;
            cell.inputField = input;
            string nn = n.ToString("D2");
            cell.nameInt = (logic.sceneNum == 1 ? "00" : logic.alphaNames[0]) + nn;
            cell.nameText = Make.Text("name", input.gameObject, cell.nameInt);
            cell.fp = nn + "*";
            cell.bp = "*" + nn;
            cell.sp = nn[0] + "*" + nn[1];
            logic.allTarget[n] = cell;
            input.onEndEdit.AddListener(_ => cell.inputMoney());
            input.onSelect.AddListener(_ => cell.onselect());
            input.onDeselect.AddListener(_ => cell.onDeselect());
        }
        // The family of a number (its digits swapped and each digit's cut, digit + 5), itself first.
        for (int n = 0; n < 100; n++)
        {
            int a = n / 10, b = n % 10, ca = (a + 5) % 10, cb = (b + 5) % 10;
            logic.allTarget[n].inputFieldArray = new[] { a * 10 + b, b * 10 + a, ca * 10 + b, b * 10 + ca, a * 10 + cb, cb * 10 + a, ca * 10 + cb, cb * 10 + ca }
                .Distinct().Select(i => logic.allTarget[i]).ToArray();
        }

        // Buttons that run thousandmainLogic's row, column and whole-grid pass over the cells.
        GameObject rows = Make.Obj("rowButtons", null), cols = Make.Obj("colButtons", null);
        for (int i = 0; i < 10; i++)
        {
            Make.Button((i * 10).ToString(), rows, logic.horiZontalRows, "row " + i);
            Make.Button(i.ToString(), cols, logic.verticalRows, "col " + i);
        }

        // Row totals (per set), their doubles, the thousand screen's ranges and fold factors.
        int sets = logic.rowInts.Length;
        logic.rowTexts = Make.Texts("", Make.Obj("rowTotals", null), sets);
        logic.rowRangeTwo = Make.Texts("", Make.Obj("rowDoubles", null), sets);
        if (logic.sceneNum == 1)
        {
            logic.rowRange = Make.Texts("", Make.Obj("rowRanges", null), 10);
            for (int i = 0; i < 10; i++)
            {
                logic.rowRange[i].text = "0" + i + "00-0" + i + "99";
            }
            logic.multiplyTexts = Make.Texts("", Make.Obj("multiply", null), 10);
        }
        else
        {
            logic.rowRange = new TextMeshProUGUI[0];
            logic.multiplyTexts = new TextMeshProUGUI[0];
        }
    }

    static void BuildSeriesAndSets(thousandmainLogic logic, int scene)
    {
        // Series (thousand only: keys of the other screens carry none; the code still walks series 0).
        GameObject series = Make.Obj("series", null, scene == 1);
        GameObject seriesOn = Make.Obj("on", series), seriesName = Make.Obj("name", series),
            seriesOpen = Make.Obj("open", series), seriesClear = Make.Obj("clear", series);
        logic.series = new Toggle[10];
        for (int i = 0; i < 10; i++)
        {
            string s = i.ToString();
            logic.series[i] = Clicked(Make.Toggle(s, seriesOn), logic.seriesChanges);
            Make.Button(s, seriesName, logic.tripleLogicSeriesClear, "series " + s);
            Make.Button(s, seriesOpen, logic.tripleLogicSeries, "open " + s);
            Make.Button(s, seriesClear, () => logic.seriesIndiClear(s), "x");
        }
        logic.allSeries = Make.Toggle("all", series, _ => logic.allSeriesToggle());

        // Sets (rows of the bet book: thousand's set digit, Titos' letter, hockey's first digit).
        GameObject sets = Make.Obj("sets", null);
        logic.setsObj = sets;
        GameObject setsOn = Make.Obj("on", sets), setName = Make.Obj("name", sets),
            setColor = Make.Obj("color", sets), setClear = Make.Obj("clear", sets);
        int count = logic.setsBool.Length;
        logic.sets = new Toggle[count];
        logic.colorSets = new Image[count];
        Button[] nameButtons = new Button[count];
        for (int i = 0; i < count; i++)
        {
            string s = i.ToString();
            logic.sets[i] = Clicked(Make.Toggle(s, setsOn), logic.setsChanges);
            nameButtons[i] = Make.Button(s, setName, logic.tripleLogicSetsClear, "set " + logic.alphaNames[i]);
            // Clicking a set's colour patch shows that set; tripleLogicSets takes the object's name
            // as the key's set part, which only fits digit sets (not Titos' letters).
            logic.colorSets[i] = scene == 2 ? Make.Image(s, setColor) : Make.Button(s, setColor, logic.tripleLogicSets).image;
            Make.Button(s, setClear, () => logic.setsIndiClear(s), "x");
        }
        // These reach tripleLogicSetsCheck, which parses the clicked object's name as a set index:
        // each is named by the first set it covers (under a holder named for what it is).
        logic.allSets = Make.Toggle("0", Make.Obj("all", sets), _ => logic.allSetsToggle());
        logic.half = Make.Toggle("0", Make.Obj("half", sets, scene == 2), _ => logic.allSetsToggleFirstHalf());
        logic.secondHalf = Make.Toggle("10", Make.Obj("secondHalf", sets, scene == 2), _ => logic.allSetsToggleSecondHalf());
        if (scene == 2)
        {
            // PageUp/PageDown walk Titos' twenty set buttons.
            hockeyPageUpDown pages = Make.Add<hockeyPageUpDown>("pageKeys", null);
            pages.sets = nameButtons;
            logic.hkUP = pages;
        }
    }

    /// <summary>
    /// A series or set toggle's handler runs on a click on it (as an EventTrigger's PointerClick
    /// would), not when code switches the toggle: the code switches them in bulk and calls the
    /// check handlers itself where it wants them.
    /// </summary>
    static Toggle Clicked(Toggle toggle, Action onClick)
    {
        toggle.onValueChanged.AddListener(_ =>
        {
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == toggle.gameObject)
            {
                onClick();
            }
        });
        return toggle;
    }

    static void BuildChips(apiMain api, thousandmainLogic logic)
    {
        // Chip buttons are named by their index (apiMain.hide parses it); each shows its highlight.
        GameObject chips = Make.Obj("chips", null);
        Action[] coins = { logic.oneCoins, logic.fiveCoins, logic.tenCoins, logic.fifityCoins, logic.hundredCoins, logic.fiveHundredCoins, logic.thousandCoins };
        string[] labels = { "1", "5", "10", "50", "100", "500", "1000" };
        api.hideButtons = new Button[coins.Length];
        logic.chipHighlights = new GameObject[coins.Length];
        for (int i = 0; i < coins.Length; i++)
        {
            Button chip = Make.Button(i.ToString(), chips, coins[i], labels[i]);
            chip.onClick.AddListener(api.hide);
            api.hideButtons[i] = chip;
            logic.chipHighlights[i] = Make.Obj("on", chip.gameObject, i == 0);
        }
    }

    static void BuildActions(apiMain api, thousandmainLogic logic, int scene)
    {
        GameObject actions = actionsObj = Make.Obj("actions", null);
        logic.saveButton = Make.Button("print", actions, api.showList, "Print");
        logic.deleteButton = Make.Button("delete", actions, api.deleteticket, "Delete");
        Make.Button("clear", actions, logic.clearFunc, "Clear");
        Make.Button("even", actions, logic.evenButtons, "Even");
        Make.Button("odd", actions, logic.oddButtons, "Odd");
        Make.Button("all", actions, logic.allButtons, "All");
        Make.Button("allRows", actions, logic.allRowsthree, "All rows");
        Make.Button("cancel", actions, logic.cancelBetRight, "Cancel");
        Make.Button("cancelClear", actions, logic.cancelbetClear, "Cancel and forget");
        Make.Button("results", actions, api.resultsOpen, "Results");
        Make.Button("exit", actions, logic.exitFunc, "Exit");
        Make.Button("reports", actions, api.reports, "Reports");
        logic.familyTogg = Make.Toggle("family", actions, _ => logic.family());

        // Moving between screens: each button is named after the scene it loads.
        GameObject games = Make.Obj("games", null);
        foreach (string game in new[] { "thousand", "titos", "hockey" })
        {
            Make.Button(game, games, logic.loadOtherGame, game);
        }

        // Folds (thousand): F2/F3 act only while these buttons are enabled.
        GameObject folds = Make.Obj("folds", null, scene == 1);
        logic.ftwo = Make.Button("f2", folds, logic.ftwoFunc, "2-fold");
        logic.fthree = Make.Button("f3", folds, logic.fthreeFunc, "3-fold");
        logic.ftwo.enabled = logic.fthree.enabled = scene == 1;
        logic.toggleDisable = Make.Obj("multipliers", folds);
        logic.twoMult = Make.Toggle("x2", logic.toggleDisable);
        logic.fourMult = Make.Toggle("x4", logic.toggleDisable);
        logic.sixMult = Make.Toggle("x6", logic.toggleDisable);
        logic.tenMult = Make.Toggle("x10", logic.toggleDisable);

        if (scene == 3)
        {
            // Play modes: the inactive mode button marks the mode in use.
            GameObject modes = modesObj = Make.Obj("modes", null);
            logic.stanButton = Make.Button("straight", modes, logic.normalBox, "Straight");
            logic.BoxButton = Make.Button("box", modes, logic.otherBox, "Box");
            logic.fpButton = Make.Button("fp", modes, logic.fp, "FP");
            logic.bpButton = Make.Button("bp", modes, logic.bp, "BP");
            logic.spButton = Make.Button("sp", modes, logic.sp, "SP");
        }

        logic.touchDisable = Make.Obj("touchDisable", null, false);
        api.betTimeOver = Popup("betTimeOver", "Betting closed for this draw");
        api.noBalance = Popup("noBalance", "Not enough balance");
        api.deleteTicket = Popup("ticketDeleted", "Ticket deleted");
        api.advancePrompt = Popup("advancePrompt", "Too late for these advance draws");
        // These messages hide themselves four seconds after they show.
        api.noBalance.AddComponent<disableOnenable>();
        api.deleteTicket.AddComponent<disableOnenable>();
        api.advancePrompt.AddComponent<disableOnenable>();
        api.gifObj = Make.Obj("gif", null);
        api.animationObj = Make.Obj("resultAnimation", null, false);
    }

    static void BuildAdvance(apiMain api, thousandmainLogic logic, bool titos)
    {
        // The advance-draws panel (advanceObj): its OnEnable lists the coming draws.
        GameObject panel = Make.Obj("advance", null, false);
        advanceBet advance = panel.AddComponent<advanceBet>();
        api.advancebet = advance;
        advance.MainLogic = logic;
        advance.mainParent = logic.advanceObj = panel;
        advance.timeToogles = Make.TimeToggles(Make.Obj("rows", panel));
        advance.selectNums = Make.Input("count", panel);
        advance.selectNums.onEndEdit.AddListener(_ => advance.numSelect());
        advance.allButton = Make.Button("selectAll", panel, advance.selectAll, "Select all");
        Make.Button("clearAll", panel, advance.clearAll, "Clear all");
        Make.Button("close", panel, advance.closeAdvancePanel, "Close");
        advance.totalText = Make.Text("total", panel);
        Make.Button("advance", actionsObj, advance.openAdvancePanel, "Advance");
        if (titos)
        {
            // Titos picks a number of coming draws on the main screen.
            advance.outSelectNums = Make.Input("advanceDraws", null);
            advance.outSelectNums.onSelect.AddListener(_ => advance.onOutSelect());
            advance.outSelectNums.onEndEdit.AddListener(_ => advance.numSelect());
            advance.outSelectNums.onDeselect.AddListener(_ => advance.delect());
            advance.selectedText = Make.Text("advanceSelected", null);
        }
    }

    static void BuildPrint(apiMain api, thousandmainLogic logic)
    {
        GameObject printer = Make.Obj("print", null);
        printThousand print = printer.AddComponent<printThousand>();
        logic.printObj = print;
        print.wheelrotation = api;
        print.newtab = printer.AddComponent<newTabWebgl>();
        print.imBar = Make.Add<RawImage>("barcode", printer);
        print.tmp = Make.Text("text", printer);
        print.no = 7;

        // Reprint history: eight rows, each selecting its receipt when clicked.
        GameObject panel = Make.Obj("reprint", null, false);
        print.rePrintObj = logic.reprintObj = panel;
        GameObject rows = Make.Obj("rows", panel);
        print.reprintObj = new rePrintTwelve[8];
        for (int i = 0; i < 8; i++)
        {
            Button button = Make.Button(i.ToString(), rows, print.pathSelect);
            rePrintTwelve row = button.gameObject.AddComponent<rePrintTwelve>();
            row.button = button;
            row.textName = Make.Text("label", button.gameObject);
            print.reprintObj[i] = row;
        }
        Make.Button("print", panel, print.ReprintButton, "Reprint");
        api.viewButton = Make.Button("view", panel, print.ViewFile, "View");
        Make.Button("close", panel, print.closePrint, "Close");
        Make.Button("reprint", actionsObj, print.reprint, "Reprint");
    }

    static void BuildScan(apiMain api, bool winPanel)
    {
        // The scan field: a full ticket number scans itself; the button scans what is there.
        GameObject scan = Make.Obj("scan", null);
        api.scanNum = Make.Input("ticket", scan);
        api.scanNum.onValueChanged.AddListener(_ => api.scanAuto());
        Make.Button("go", scan, api.scanAutotWO, "Scan");
        Make.Button("claim", scan, api.claimPointsFunc, "Claim");

        // What a scan shows; gifDone (its animation's end event) hides it.
        GameObject shown = Make.Obj("scanResult", null, false);
        api.anim = shown;
        api.winImage = Make.Image("image", shown);
        api.textIm = Make.Image("status", shown);
        api.ticketScanText = Make.Text("ticket", shown);
        api.ticketInfoText = Make.Obj("info", shown, false);
        api.scanText = Make.Text("points", api.ticketInfoText);
        api.winText = Make.Text("numbers", api.ticketInfoText);
        api.textrect = (RectTransform)api.winText.transform;
        Make.Button("claim", shown, api.claimPointsFunc, "Claim");
        // scanAPI shows a win on this panel on every screen but hockey (which lists win details).
        if (winPanel)
        {
            api.winPanel = Make.Obj("win", shown, false);
        }
        api.invalid = Make.Sprite("invalid");
        api.counter = Make.Sprite("invalidCounter");
        api.lost = Make.Sprite("lost");
        api.deleted = Make.Sprite("deleted");
        api.winIm = Make.Sprite("win");
        api.notDeclared = Make.Sprite("notDeclared");
        api.alreadyClaimed = Make.Sprite("alreadyClaimed");
        api.losetext = Make.Sprite("loseText");
        api.invalidtext = Make.Sprite("invalidText");
        api.lostText = Make.Sprite("lostText");
        api.winImtext = Make.Sprite("winText");
        api.notDecText = Make.Sprite("notDeclaredText");
        api.alreadyText = Make.Sprite("alreadyClaimedText");
        api.deleteText = Make.Sprite("deletedText");
        api.winrefHoc = Make.Sprite("hockeyWin");
    }

    static void BuildResultsReport(apiMain api, int scene)
    {
        GameObject panel = Make.Obj("resultsPanel", null, false);
        api.resultPanel = panel;
        api.dayContain = new List<int> { 0, 2, 4, 6, 7, 9, 11 };
        api.month = Make.Dropdown("month", panel, Enumerable.Range(1, 12).Select(m => m.ToString("D2")));
        api.day = Make.Dropdown("day", panel, Enumerable.Range(1, 31).Select(d => d.ToString("D2")));
        api.label = Make.Text("Label", api.day.gameObject, "01");
        int year = DateTime.Now.Year % 100;
        api.year = Make.Dropdown("year", panel, Enumerable.Range(year - 2, 3).Select(y => y.ToString("D2")));
        api.year.value = 2;
        api.month.onValueChanged.AddListener(_ => api.dayAdjust());
        api.month.onValueChanged.AddListener(_ => api.dateChange());
        api.day.onValueChanged.AddListener(_ => api.dateChange());
        api.year.onValueChanged.AddListener(_ => api.dateChange());

        // Draw times of the day, as the results carry them; the caption shows the chosen one.
        IEnumerable<string> times = Enumerable.Range(0, 52).Select(i => DateTime.Today.AddHours(9).AddMinutes(15 * i).ToString("h:mm tt", System.Globalization.CultureInfo.InvariantCulture));
        TMP_Dropdown timesDrop = Make.Dropdown("times", panel, times);
        api.timeSelect = api.timesDrop = timesDrop;
        api.timeSelectText = Make.Text("Label", timesDrop.gameObject, timesDrop.options[0].text);
        // (TMP_Dropdown refreshes its caption before onValueChanged.)
        timesDrop.onValueChanged.AddListener(v => api.timeSelectText.text = timesDrop.options[v].text);
        timesDrop.onValueChanged.AddListener(_ => api.timeChange());
        api.dateClear = Make.Text("date", panel);

        bool hockey = scene == 3;
        // The combination view (mainPanel: one text per series and set, thousand) and the per-draw
        // rows (indiPanel, opened by indiresultPress); hockey lists its draws' rows straight away.
        api.mainPanel = Make.Obj("main", panel);
        api.resultsText = Make.Texts("", api.mainPanel, hockey ? 0 : 100);
        api.indiPanel = Make.Obj("draws", panel, false);
        api.indiParent = Make.Obj("rows", hockey ? api.mainPanel : api.indiPanel).transform;
        api.indiParentTwo = Make.Obj("rows2", api.indiPanel).transform;
        if (!hockey)
        {
            // indiresultPress parses the clicked button's name: the half of the day's draws to list.
            GameObject byDraw = Make.Obj("byDraw", panel);
            Make.Button("0", byDraw, api.indiresultPress, "Draws 1");
            Make.Button("1", byDraw, api.indiresultPress, "Draws 2");
            Make.Button("current", panel, api.currentPanel, "Current");
        }
        Make.Button("exit", panel, api.exitResults, "Exit");

        // A result row: its texts as indiResultsSep (thousand: time, then one per series; Titos: time
        // and numbers) and its first one as indiResultAtwo (hockey: time and number).
        GameObject row = Make.Obj("resultRow", prefabsHolder);
        indiResultsSep sep = row.AddComponent<indiResultsSep>();
        sep.nums = Make.Texts("", row, hockey ? 1 : scene == 2 ? 2 : 11);
        row.AddComponent<indiResultAtwo>().nums = sep.nums[0];
        api.indiObj = row;
    }

    /// <summary>
    /// The motor panel (hockey's three-digit mode). Every screen carries it: apiMain clears it after
    /// advance tickets and at the draw's end whatever the screen.
    /// </summary>
    static void BuildMotor(apiMain api, thousandmainLogic logic, bool hockey)
    {
        GameObject motor = Make.Obj("motor", null, false);
        logic.motor = motor;
        motorMode m = motor.AddComponent<motorMode>();
        logic.motorMain = m;
        m.api = api;
        if (hockey)
        {
            m.MotorButton = Make.Button("motor", modesObj, logic.motorMode, "Motor");
        }
        GameObject digits = Make.Obj("digits", motor);
        m.numbers = Enumerable.Range(0, 10).Select(i => Make.Toggle(i.ToString(), digits, _ => m.generateNumbersThree())).ToArray();
        GameObject filters = Make.Obj("filters", motor);
        m.filters = new[] { "distinct", "pair", "triple" }.Select(f => Make.Toggle(f, filters, _ => m.generateNumbersThree())).ToArray();
        GameObject groups = Make.Obj("groups", motor);
        string[] groupNames = { "straight", "box", "fp", "bp", "sp" };
        m.sets = groupNames.Select(g => Make.Toggle(g, groups, _ => m.generateNumbersThree())).ToArray();
        m.allOne = Make.Toggle("allDigits", motor, _ => m.allNumbers());
        m.allTwo = Make.Toggle("allGroups", motor, _ => m.allGroups());
        m.texts = Make.Texts("", Make.Obj("codes", motor), 5);
        m.textsTotal = Make.Texts("", Make.Obj("totals", motor), 5);
        // Stake buttons: the first character of the name is the highlight index, the rest the stake.
        GameObject stakes = Make.Obj("stakes", motor);
        m.ims = new[] { "05", "110", "220", "350", "4100" }
            .Select(s => Make.Obj("on", Make.Button(s, stakes, m.setBetMoney, s.Substring(1)).gameObject, false)).ToArray();
        Make.Button("clear", motor, m.clearMotor, "Clear");
        Make.Button("normal", motor, m.normalMode, "Normal");
        Make.Button("range", motor, m.NewMotoOpen, "Range");

        // The range and single-number panel: typed numbers become tiles.
        GameObject range = Make.Obj("rangePanel", motor, false);
        m.rangePanel = range;
        m.fromRange = Make.Input("from", range);
        m.fromRange.onValueChanged.AddListener(_ => m.activateAnotherInputField());
        m.toRange = Make.Input("to", range);
        m.toRange.onEndEdit.AddListener(_ => m.setRange());
        m.NewNum = Make.Input("number", range);
        m.NewNum.onEndEdit.AddListener(_ => m.indiAdd());
        m.qtyRange = Make.Input("qty", range);
        m.selectGroup = Make.Dropdown("group", range, new[] { "STRAIGHT", "BOX", "FP", "BP", "SP" });
        m.parentIns = Make.Obj("tiles", range).transform;
        Make.Button("clear", range, m.clearNewMotor, "Clear");
        Button close = Make.Button("close", range, m.clearNewMotor, "Close");
        close.onClick.AddListener(() => range.SetActive(false));
        GameObject tile = Make.Obj("tile", prefabsHolder);
        Make.Text("text", tile);
        m.prefNew = tile;
    }
}
