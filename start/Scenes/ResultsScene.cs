// Scene builder "results" (build index 9): the results app, resultApk. Two headers of date dropdowns
// and game buttons: the first in the landscape panel of game 0 (titos), the second ("portrait") shown
// with the portrait panels of games 1 to 3 (hockey, football, card); dateChange copies the set in view
// into the other. Rows are copied from the prefabs into the five result parents.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class ResultsScene
{
    public static void Build()
    {
        loginID.url = "http://g1api15.results.example/Home/";
        resultApk app = Make.Add<resultApk>("results", null);
        app.dayContain.AddRange(new[] { 0, 2, 4, 6, 7, 9, 11 });

        GameObject titos = Make.Obj("titos", null);
        GameObject portrait = Make.Obj("portrait", null);
        GameObject hockey = Make.Obj("hockey", null, false);
        GameObject football = Make.Obj("football", null, false);
        GameObject card = Make.Obj("card", null, false);
        app.parents = new[] { titos, hockey, football, card };
        app.formParents = new[]
        {
            Make.Obj("left", titos).transform, Make.Obj("right", titos).transform,
            Make.Obj("rows", hockey).transform, Make.Obj("rows", football).transform, Make.Obj("rows", card).transform
        };

        // Each header: month, day (its caption in day/Label) and year dropdowns, buttons "0" to "3".
        TMP_Dropdown[] set = Header(app, titos, out app.label, out app.games);
        app.month = set[0];
        app.day = set[1];
        app.year = set[2];
        set = Header(app, portrait, out app.labelTwo, out app.gamesTwo);
        app.monthTwo = set[0];
        app.dayTwo = set[1];
        app.yearTwo = set[2];

        GameObject prefabs = Make.Prefabs();
        GameObject row = Make.Obj("titosRow", prefabs);
        row.AddComponent<indiResultsSep>().nums = new[] { Make.Text("time", row), Make.Text("numbers", row) };
        app.belnorioPref = row;
        app.hockeyPref = Row("hockeyRow", prefabs).gameObject;
        app.footballPref = Row("footballRow", prefabs).gameObject;
        indiResultAtwo cardRow = Row("cardRow", prefabs);
        cardRow.image = Make.Image("card", cardRow.gameObject);
        app.cardPref = cardRow.gameObject;
        app.cardImageRef = Make.Sprites("card", 12);

        app.touchDisable = Make.Image("touchDisable", null, Make.Sprite("blocker")).gameObject;
        Make.Button("exit", null, app.Exit, "Exit");
    }

    static TMP_Dropdown[] Header(resultApk app, GameObject parent, out TextMeshProUGUI label, out Button[] games)
    {
        int year = DateTime.Now.Year % 100;
        TMP_Dropdown[] set =
        {
            Make.Dropdown("month", parent, Enumerable.Range(1, 12).Select(m => m.ToString("D2"))),
            Make.Dropdown("day", parent, Enumerable.Range(1, 31).Select(d => d.ToString("D2"))),
            Make.Dropdown("year", parent, Enumerable.Range(year - 2, 3).Select(y => y.ToString("D2")))
        };
        set[2].value = 2;
        foreach (TMP_Dropdown dropdown in set)
        {
            dropdown.onValueChanged.AddListener(v => app.dateChange());
        }
        label = Make.Text("Label", set[1].gameObject);
        GameObject holder = Make.Obj("games", parent);
        string[] names = { "Titos", "Hockey", "Football", "Card" };
        games = Enumerable.Range(0, 4).Select(i => Make.Button(i.ToString(), holder, app.openPanels, names[i])).ToArray();
        return set;
    }

    static indiResultAtwo Row(string name, GameObject prefabs)
    {
        indiResultAtwo row = Make.Add<indiResultAtwo>(name, prefabs);
        row.nums = Make.Text(name == "cardRow" ? "time" : "text", row.gameObject);
        return row;
    }
}
