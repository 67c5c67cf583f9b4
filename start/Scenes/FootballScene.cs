// Scene builder "football" (build index 8): the football game (mainLogicATwo3). Numbers 00 to 99 in
// ten rows; a row's field (multipleSelection) stakes on its ten numbers; the advance draw panel
// (footballAdvanceBet), the ticket print and reprint panel (print3), the low-balance popup.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class FootballScene
{
    public static void Build()
    {
        loginID.url = "https://football.lottery.example/Home/";
        GameObject root = Make.Obj("football", null);
        mainLogicATwo3 main = root.AddComponent<mainLogicATwo3>();
        main.mainMoneyText = Make.Text("balance", root);
        main.betText = Make.Text("bet", root, "0");
        keyBoardCtrls keys = Make.Add<keyBoardCtrls>("keyboard", root);

        // The number cells, named by their number: they show their stake (typed in the rows).
        GameObject numbers = Make.Obj("numbers", root);
        main.all = new buttonHoldATwo3[100];
        for (int n = 0; n < 100; n++)
        {
            TMP_InputField field = Make.Input(n.ToString("D2"), numbers);
            field.interactable = false;
            buttonHoldATwo3 cell = field.gameObject.AddComponent<buttonHoldATwo3>();
            cell.inputField = field;
            cell.mainLogic = main;
            main.all[n] = cell;
        }

        // Row fields 0 to 9: row r stakes on numbers r0 to r9.
        GameObject rows = Make.Obj("rows", root);
        main.rows = new multipleSelection[10];
        for (int r = 0; r < 10; r++)
        {
            TMP_InputField field = Make.Input(r.ToString(), rows);
            multipleSelection row = main.rows[r] = field.gameObject.AddComponent<multipleSelection>();
            row.thousandml = main;
            row.tmpIn = field;
            row.Name = r * 10;
            row.nameBoard = r;
            row.ky = keys;
            field.onEndEdit.AddListener(v => row.horiZontalRows());
            field.onSelect.AddListener(v => row.selectInputfieldHorizontal());
            field.onDeselect.AddListener(v => row.selectInputfieldHorizontaDeselect());
        }

        main.lowBalance = Make.Obj("lowBalance", root, false);
        Make.Text("Text", main.lowBalance, "Low Balance");
        GameObject lowBalance = main.lowBalance;
        Make.Button("ok", lowBalance, () => lowBalance.SetActive(false), "OK");

        // Advance draws: the panel's OnEnable lists the coming draws when it opens.
        GameObject panel = Make.Obj("advancePanel", root, false);
        footballAdvanceBet adv = panel.AddComponent<footballAdvanceBet>();
        main.advBet = adv;
        adv.MainLogic = main;
        adv.mainParent = panel;
        adv.totalText = Make.Text("total", panel);
        adv.selectedText = Make.Text("selected", panel);
        adv.selectNums = Make.Input("count", panel);
        adv.selectNums.onEndEdit.AddListener(v => adv.numSelect());
        adv.allButton = Make.Button("all", panel, adv.selectAll, "All");
        Make.Button("clear", panel, adv.clearAll, "Clear");
        Make.Button("close", panel, adv.closeAdvancePanel, "Close");
        adv.timeToogles = Make.TimeToggles(Make.Obj("draws", panel));

        // Tickets: print3 writes the PDF; the reprint panel lists the last ten.
        print3 printer = Make.Add<print3>("printer", root);
        printer.wheelrotation = main;
        main.printObj = printer;
        main.reprintObj = Make.Obj("reprintPanel", root, false);
        printer.reprintObj = new rePrintTwelve[10];
        for (int i = 0; i < 10; i++)
        {
            Button button = Make.Button(i.ToString(), main.reprintObj, printer.pathSelect);
            rePrintTwelve row = button.gameObject.AddComponent<rePrintTwelve>();
            row.button = button;
            row.textName = Make.Text("Text", button.gameObject);
            printer.reprintObj[i] = row;
        }
        Make.Button("reprint", main.reprintObj, printer.ReprintButton, "Reprint");
        Make.Button("view", main.reprintObj, printer.ViewFile, "View");
        Make.Button("close", main.reprintObj, printer.closePrint, "Close");

        Make.Button("print", root, main.printTicket, "Print");
        Make.Button("advance", root, adv.openAdvancePanel, "Advance");
        GameObject reprintPanel = main.reprintObj;
        Button open = Make.Button("reprint", root, () => reprintPanel.SetActive(true), "Reprint");
        open.onClick.AddListener(printer.reprint);
        main.deleteButton = Make.Button("delete", root, null, "Delete");
    }
}
