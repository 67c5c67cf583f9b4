/*
 * Drives a betting grid in a Unity scene. Each cell in allTarget holds a stake, and every stake is
 * kept in betvalue under a composed string key: a series prefix, a set prefix and the cell's
 * two-digit index, or the cell's fp, bp or sp string, or the plain key with "B" appended in box
 * mode. The UI handlers for series and set toggles, mode buttons and multi-bet inputs first copy
 * the visible cells' stakes into betvalue, then rename the cells and reload their stakes for the
 * new selection. rowInts keeps one running total per set row, and betMoney is their sum. sceneNum
 * (1, 2 or 3) picks the key layout, and tripleLogicSeriesCheck and tripleLogicSetsCheck keep the
 * current prefix while toggleYes is raised, while the all-series and all-sets handlers do nothing
 * while seriesYes is raised. Shown totals multiply betMoney by the number of selected advance
 * draws when there are any, and by 10 in scene 3 or by multiplier elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Public fields are serialized by Unity and can be assigned from outside the class; Start, Update
/// and the public handlers use them mostly without null checks, so every referenced object and
/// array must be set before use. Most handlers read EventSystem.current.currentSelectedGameObject,
/// so they expect to be called from a UI click whose GameObject name carries a number.
/// </summary>
public class thousandmainLogic : MonoBehaviour
{
    /// <summary>
    /// object inits
    /// </summary>
    public static int limit = 1000; //temp betting limit
    /// <summary>
    /// Only its MotorButton is touched here, made non-interactable by motorMode before the grid is
    /// cleared.
    /// </summary>
    public motorMode motorMain;
    public printThousand printObj;
    /// <summary>
    /// Read for timeBool in loadOtherGame, for advancebet.selectedTimes whenever totals are shown,
    /// for advancebet's clear call and label fields in clearFunc, and for resultText and results
    /// when a single series is picked.
    /// </summary>
    public apiMain apimain;
    public string ticketNumprint;
    public string nextDrawTime;
    /// <summary>
    /// Mode flags: fp, bp, sp, normalBox and otherBox leave exactly one of stanBool, fpBool,
    /// bpBool, spBool and boxBool set, and that flag decides under which key the cells' stakes are
    /// saved on the next switch. fThree makes stakes count unweighted in row totals. familytree is
    /// flipped by family, and hockeyDont is raised by the mode switchers only while they reset the
    /// multi-bet inputs.
    /// </summary>
    public bool familytree, fThree, thousandOpti, fpBool, bpBool, spBool, stanBool, boxBool, hockeyDont;
    /// <summary>
    /// Current chip value, set by the coin methods and starting at 1 from Start.
    /// </summary>
    public int chips;

    /// <summary>
    /// Receives the chosen set index in scene 2 through tripleLogicSetsClear, written into its j
    /// field.
    /// </summary>
    public hockeyPageUpDown hkUP;

    /// <summary>
    /// Main Transforms
    /// </summary>
    public Transform preview;
    /// <summary>
    /// Balance shown in mainmoneyText; this class only displays it and never changes it.
    /// </summary>
    public float mainMoney = 10000f;

    /// <summary>
    /// Text Transforms
    /// </summary>
    public TextMeshProUGUI mainmoneyText, betText, betDoubleText, previewText;
    /// <summary>
    /// One label per set row, written with rowInts directly, with its doubled value in some paths
    /// (multipleSelect, the scene 2 branch of tripleLogicSetsCheck, setsIndiClear in scene 2), or
    /// blanked on clears.
    /// </summary>
    public TextMeshProUGUI[] rowTexts;
    /// <summary>
    /// Row labels used in scene 1 for twice each row total; the set handlers only write them when
    /// sceneNum is 1.
    /// </summary>
    public TextMeshProUGUI[] rowRangeTwo;
    /// <summary>
    /// Labels giving each row's key range, built from the series prefix, e.g. series "4" and row 2
    /// give "4200-4299".
    /// </summary>
    public TextMeshProUGUI[] rowRange;
    /// <summary>
    /// Show each row's weight: "*" plus multiplyInts in two-fold mode, a fixed "*2" in three-fold
    /// mode.
    /// </summary>
    public TextMeshProUGUI[] multiplyTexts;

    /// <summary>
    /// Listing and dictionary inits
    /// </summary>
    public buttonHoldTripleFun[] allTarget;
    /// <summary>
    /// Maps a set index to the string that prefixes keys in scenes 2 and 3. IndexOf maps a key's
    /// first character back to the row index and returns -1 when the character is not an entry,
    /// which makes the following array index throw.
    /// </summary>
    public List<string> alphaNames = new List<string>();
    /// <summary>
    /// Every placed stake, key to amount, kept sorted by key. Scene 1 keys are series digit + set
    /// digit + two-digit cell (e.g. "3705"), and scenes 2 and 3 use an alphaNames entry + two-digit
    /// cell, with "B" appended in box mode, or else a cell's fp, bp or sp string. multipleSelect
    /// removes a key when its amount is zero or below, but the save loops in the switchers skip
    /// zero-stake cells, so switching never removes a key.
    /// </summary>
    public SortedDictionary<string, int> betvalue = new SortedDictionary<string, int>();
    /// <summary>
    /// One highlight object per chip value, shown singly by the coin methods; they index up to 6,
    /// so at least seven entries are needed.
    /// </summary>
    public GameObject[] chipHighlights;
    /// <summary>
    /// Border colours indexed by set number; tripleLogicSets and the scene 1 paths index it with
    /// the set digit.
    /// </summary>
    public Color[] borderColor;
    public UnityEngine.UI.Image border;
    public UnityEngine.UI.Button ftwo, fthree, saveButton, deleteButton, bpButton, fpButton, spButton, stanButton, BoxButton;
    /// <summary>
    /// Multi-bet inputs, each with a money amount and a tmpIn input field. Mode switches and clears
    /// zero the amount and blank the field, and family toggles whether the field can be used.
    /// </summary>
    public multipleBets[] multBets;
    /// <summary>
    /// Selection flags per series, kept parallel to the series toggles. Several can be true at
    /// once, and the Check handlers loop over every true entry.
    /// </summary>
    public bool[] seriesBool;
    /// <summary>
    /// Selection flags per set, parallel to the sets toggles. Loops over sets.Length index it, so
    /// it must be at least as long as sets.
    /// </summary>
    public bool[] setsBool;
    /// <summary>
    /// Current set prefix and series digit used to build cell keys. initials is a digit in some
    /// paths and an alphaNames entry in others; both start as "0".
    /// </summary>
    public string initials, initialsSeries;

    /// <summary>
    /// Per-set images: made white when sets are reset, and given alphaCol (transparent) for the
    /// chosen set in scene 1 paths and clearFunc.
    /// </summary>
    public UnityEngine.UI.Image[] colorSets;

    public GameObject touchDisable, advanceObj, toggleDisable, reprintObj, setsObj, motor;
    public UnityEngine.UI.Toggle allSeries, allSets, twoMult, fourMult, sixMult, tenMult, familyTogg, half, secondHalf;
    /// <summary>
    /// betMoney is the total stake, mostly rebuilt as the sum of rowInts. multiplier scales the
    /// shown double total outside scene 3: 1 after motorMode, 2 after ftwoFunc, unchanged by
    /// fthreeFunc.
    /// </summary>
    public int betMoney, betMoneyDouble, multiplier, familyOpti;
    /// <summary>
    /// Selects the key layout and which labels are written (1, 2 or 3); it is never assigned in
    /// this class.
    /// </summary>
    public int sceneNum;
    /// <summary>
    /// Receives betMoney when normalBox or otherBox runs.
    /// </summary>
    public int tempBet;
    public Toggle[] sets;
    /// <summary>
    /// toggleYes is raised around programmatic toggle and prefix changes so the Check handlers keep
    /// the prefix already chosen. seriesYes is raised while the individual clear methods switch the
    /// all-series or all-sets toggle off, so the matching all-toggle handler skips its work.
    /// </summary>
    public bool toggleYes, seriesYes;
    public Toggle[] series;
    /// <summary>
    /// Running stake total per set row, indexed like sets. In two-fold mode a stake adds stake ×
    /// multiplyInts[row], and in three-fold mode it adds the plain stake.
    /// </summary>
    public int[] rowInts;
    /// <summary>
    /// Weight per set row, applied to stakes while fThree is false and shown in multiplyTexts by
    /// ftwoFunc.
    /// </summary>
    public int[] multiplyInts;
    /// <summary>
    /// Alpha is 0, so any image given this colour becomes fully transparent whatever its other
    /// channels are.
    /// </summary>
    private Color alphaCol = new Color(255, 255, 255, 0);
    public ThousandKeyBoardControls keyboardCon;

    /// <summary>
    /// Index of the set whose colorSets image was last made transparent, or of the last chosen set.
    /// </summary>
    int colorStore;
    /// <summary>
    /// Captured once in Start from the local clock.
    /// </summary>
    public DateTime datevalue2;

    //function to update the necessary details inside the scene
    public void Start()
    {
        // Startup defaults are a one-unit chip, standard mode, and series 0 and set 0 selected;
        // seriesBool and setsBool therefore need at least one entry each.
        chips = 1;
        stanBool = true;
        datevalue2 = System.DateTime.Now;
        seriesBool[0] = true;
        setsBool[0] = true;
        // Labels start from the current field values of mainMoney and betMoney.
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // Both prefixes start at "0", so until a series or set is clicked, keys are built with "0"
        // in both places.
        initials = "0";
        initialsSeries = "0";
        // Scene 3 opens in box mode. otherBox saves any staked cells under their standard keys,
        // because stanBool was just set, and then reloads every cell from its nameInt + "B" key.
        if (sceneNum == 3)
        {
            otherBox();
        }
        // Makes sure the local data folder exists before anything else uses it.
        directoryCheck();
    }

    public static string Bname;
    /// <summary>
    /// Loads the scene whose name equals the clicked UI object's name, so the button's GameObject
    /// must be named after a scene in the build. It loads when saveButton is interactable, or
    /// otherwise only when apimain.timeBool is set; in every other case the click does nothing.
    /// </summary>
    public void loadOtherGame()
    {
        if (saveButton.interactable)
        {
            SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
        }
        else
        {
            if (apimain.timeBool)
            {
                SceneManager.LoadScene(EventSystem.current.currentSelectedGameObject.name);
            }
        }
    }

    //function of scene exit function
    public void exitFunc()
    {
        // Leaving is allowed only while saveButton is interactable. Scene 3 goes back to build
        // index 2, and every other scene to build index 0.
        if (saveButton.interactable)
        {
            if (sceneNum == 3)
            {
                SceneManager.LoadScene(2);
            }
            else
            {
                SceneManager.LoadScene(0);
            }
        }
    }

    //function to make sure the local data folder exists
    private void directoryCheck()
    {
        // Folder "tent" under Application.persistentDataPath, built with a trailing slash.
        string path = Application.persistentDataPath + "/tent/";

        try
        {
            // CreateDirectory would also succeed for an existing folder; the check just skips the
            // call in that case.
            if (!Directory.Exists(path))
            {

                Directory.CreateDirectory(path);
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so Start goes on even if the folder cannot be
            // created.
            Debug.Log("ERROR : " + ex.InnerException);
        }
    }

    //function to monitor triple scene functions
    public void Update()
    {
        // Keyboard shortcuts, checked every frame: F7 clears everything, F11 toggles family
        // locking, F2 and F3 switch fold mode, and F5 opens the advanced bet panel.
        if (Input.GetKeyDown(KeyCode.F7))
        {
            clearFunc();
        }
        if (Input.GetKeyDown(KeyCode.F11))
        {
            family();
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            // enabled is the component flag and is separate from interactable, so the shortcut
            // still runs when the on-screen button has been greyed out by ftwoFunc or fthreeFunc,
            // and each run clears all stakes again.
            if (ftwo.enabled)
            {
                ftwoFunc();
            }
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            if (fthree.enabled)
            {
                fthreeFunc();
            }
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            advancedBetFunc();
        }
    }

    /// <summary>
    /// Flips familytree. While it is true every multi-bet input is non-interactable, and flipping
    /// it back re-enables them; the amounts already in multBets are left as they are.
    /// </summary>
    public void family()
    {
        familytree = !familytree;
        if (familytree)
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = false;
            }
        }
        else
        {
            for (int i = 0; i < multBets.Length; i++)
            {
                multBets[i].tmpIn.interactable = true;
            }
        }
    }

    //function to check current target button state and switch to front permutation state
    public void fp()
    {
        // Only the fp button is disabled, which marks the active mode; the other four mode buttons
        // stay clickable.
        fpButton.interactable = false;
        bpButton.interactable = true;
        spButton.interactable = true;
        BoxButton.interactable = true;
        stanButton.interactable = true;
        // hockeyDont is raised only for the span of the multi-bet reset and dropped right after.
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        // toggleYes stays raised while every set toggle is switched off and its flag cleared, so
        // tripleLogicSetsCheck keeps the current initials if it runs meanwhile. Leaving all set
        // flags false also means multipleSelect's set loop writes nothing in fp mode.
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // The save blocks store each staked cell under the key of the mode being left: nameInt +
        // "B" for box, nameInt for standard, or the cell's fp, bp or sp string. Cells with zero
        // stake are skipped, so an earlier amount under that key survives. Example: leaving
        // standard mode with a cell keyed "3705" holding 20 stores betvalue["3705"] = 20.
        if (boxBool)
        {
            Debug.Log("sdaads");
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    var tempnam = allTarget[i].nameInt + "B";
                    if (!betvalue.ContainsKey(tempnam))
                    {
                        betvalue.Add(tempnam, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[tempnam] = allTarget[i].Money;
                    }
                }
            }
        }
        // Standard mode saves under the plain nameInt; Add is used for a new key and the indexer
        // for an existing one, so a repeated switch overwrites rather than throws.
        if (stanBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
        }
        // fp, bp and sp stakes are saved under the cell's own strings of those names, which are
        // separate keys from nameInt.
        if (fpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].fp))
                    {
                        betvalue.Add(allTarget[i].fp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].fp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (bpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].bp))
                    {
                        betvalue.Add(allTarget[i].bp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].bp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (spBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].sp))
                    {
                        betvalue.Add(allTarget[i].sp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].sp] = allTarget[i].Money;
                    }
                }
            }
        }
        // After the switch exactly one mode flag is set, and the next switch reads it to know
        // which keys to save under.
        spBool = false;
        fpBool = true;
        bpBool = false;
        stanBool = false;
        boxBool = false;
        // Each cell is relabelled with its fp string and loads the amount stored under that key;
        // cells with no stored fp amount are blanked. Money, middleMoney, thisVal and the input
        // text all get the same value.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].fp;
            if (betvalue.ContainsKey(allTarget[i].fp))
            {
                allTarget[i].Money = betvalue[allTarget[i].fp];
                allTarget[i].middleMoney = betvalue[allTarget[i].fp];
                allTarget[i].thisVal = betvalue[allTarget[i].fp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        // The set panel is hidden in the fp, bp and sp modes and shown again by normalBox and
        // otherBox.
        setsObj.SetActive(false);
        // Dropping toggleYes lets later toggle changes update the prefixes again.
        toggleYes = false;
    }

    //function to check current target button state and switch to back permutation state
    public void bp()
    {
        // Same sequence as fp, keyed by each cell's bp string; only the bp button is disabled.
        fpButton.interactable = true;
        bpButton.interactable = false;
        spButton.interactable = true;
        BoxButton.interactable = true;
        stanButton.interactable = true;
        // Multi-bet amounts are zeroed under hockeyDont, exactly as in fp.
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            // Every set flag is cleared, so multipleSelect only applies bp-mode amounts until a
            // set is chosen again.
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // Stakes of the mode being left are saved before the flags change, since afterwards the
        // old mode could no longer be told apart.
        if (boxBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    var tempnam = allTarget[i].nameInt + "B";
                    if (!betvalue.ContainsKey(tempnam))
                    {
                        betvalue.Add(tempnam, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[tempnam] = allTarget[i].Money;
                    }
                }
            }
        }
        if (stanBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
        }
        if (fpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].fp))
                    {
                        betvalue.Add(allTarget[i].fp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].fp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (bpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].bp))
                    {
                        betvalue.Add(allTarget[i].bp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].bp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (spBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].sp))
                    {
                        betvalue.Add(allTarget[i].sp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].sp] = allTarget[i].Money;
                    }
                }
            }
        }
        spBool = false;
        fpBool = false;
        // bpBool alone is set, so the next switch saves these cells under their bp keys.
        bpBool = true;
        stanBool = false;
        boxBool = false;
        // Cells show their bp strings and load from betvalue under them, or are blanked if no
        // amount is stored.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].bp;
            if (betvalue.ContainsKey(allTarget[i].bp))
            {
                allTarget[i].Money = betvalue[allTarget[i].bp];
                allTarget[i].middleMoney = betvalue[allTarget[i].bp];
                allTarget[i].thisVal = betvalue[allTarget[i].bp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        setsObj.SetActive(false);
        toggleYes = false;
    }

    //function to check current target button state and switch to sp permutation state
    public void sp()
    {
        // Same sequence as fp, keyed by each cell's sp string; only the sp button is disabled.
        fpButton.interactable = true;
        bpButton.interactable = true;
        spButton.interactable = false;
        BoxButton.interactable = true;
        stanButton.interactable = true;
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
        }
        // Saves the stakes of whichever mode is being left, using the same key rules as fp.
        if (boxBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    var tempnam = allTarget[i].nameInt + "B";
                    if (!betvalue.ContainsKey(tempnam))
                    {
                        betvalue.Add(tempnam, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[tempnam] = allTarget[i].Money;
                    }
                }
            }
        }
        if (stanBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
        }
        if (fpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].fp))
                    {
                        betvalue.Add(allTarget[i].fp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].fp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (bpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].bp))
                    {
                        betvalue.Add(allTarget[i].bp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].bp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (spBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].sp))
                    {
                        betvalue.Add(allTarget[i].sp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].sp] = allTarget[i].Money;
                    }
                }
            }
        }
        // spBool alone is set, so the next switch saves these cells under their sp keys.
        spBool = true;
        fpBool = false;
        bpBool = false;
        stanBool = false;
        boxBool = false;
        for (int i = 0; i < allTarget.Length; i++)
        {
            // Cells show their sp strings and load the amount stored under each, or zero.
            allTarget[i].nameText.text = allTarget[i].sp;
            if (betvalue.ContainsKey(allTarget[i].sp))
            {
                allTarget[i].Money = betvalue[allTarget[i].sp];
                allTarget[i].middleMoney = betvalue[allTarget[i].sp];
                allTarget[i].thisVal = betvalue[allTarget[i].sp];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        setsObj.SetActive(false);
        toggleYes = false;
    }

    //function to check current target button state and switch to standard state
    public void normalBox()
    {
        // Switches to standard mode: multi-bets are zeroed and only the standard button is
        // disabled.
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        boxBool = false;
        fpButton.interactable = true;
        bpButton.interactable = true;
        spButton.interactable = true;
        BoxButton.interactable = true;
        stanButton.interactable = false;
        // tempBet receives the total at the moment of switching.
        tempBet = betMoney;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
        }
        if (boxBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    var tempnam = allTarget[i].nameInt + "B";
                    if (!betvalue.ContainsKey(tempnam))
                    {
                        betvalue.Add(tempnam, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[tempnam] = allTarget[i].Money;
                    }
                }
            }
        }
        // Stakes of the mode being left are saved under that mode's keys before the flags change.
        if (stanBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
        }
        if (fpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].fp))
                    {
                        betvalue.Add(allTarget[i].fp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].fp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (bpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].bp))
                    {
                        betvalue.Add(allTarget[i].bp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].bp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (spBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].sp))
                    {
                        betvalue.Add(allTarget[i].sp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].sp] = allTarget[i].Money;
                    }
                }
            }
        }
        spBool = false;
        fpBool = false;
        bpBool = false;
        // stanBool alone is set, so the next switch saves cells under their plain nameInt.
        stanBool = true;
        boxBool = false;
        for (int i = 0; i < allTarget.Length; i++)
        {
            // Cells show and load their plain nameInt keys, or are blanked when no amount is
            // stored.
            allTarget[i].nameText.text = allTarget[i].nameInt;
            if (betvalue.ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        // Shows the set panel and marks as selected the set whose alphaNames entry is the first
        // character of cell 0's key. If that character is not an entry, IndexOf returns -1 and
        // indexing setsBool throws.
        setsObj.SetActive(true);
        setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
        toggleYes = false;
    }

    //function to check current target button state and switch to box permutation state
    public void otherBox()
    {
        // Switches to box mode: multi-bets are zeroed and the mode-button states change.
        hockeyDont = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        hockeyDont = false;
        // Button states are only changed in scene 3; in other scenes the method still switches the
        // flags and reloads the cells.
        if (sceneNum == 3)
        {
            fpButton.interactable = true;
            bpButton.interactable = true;
            spButton.interactable = true;
            BoxButton.interactable = false;
            stanButton.interactable = true;
        }
        tempBet = betMoney;
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
        }
        // Stakes of the mode being left are saved under that mode's keys.
        if (boxBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    var tempnam = allTarget[i].nameInt + "B";
                    if (!betvalue.ContainsKey(tempnam))
                    {
                        betvalue.Add(tempnam, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[tempnam] = allTarget[i].Money;
                    }
                }
            }
        }
        if (stanBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                    }
                }
            }
        }
        if (fpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].fp))
                    {
                        betvalue.Add(allTarget[i].fp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].fp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (bpBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].bp))
                    {
                        betvalue.Add(allTarget[i].bp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].bp] = allTarget[i].Money;
                    }
                }
            }
        }
        if (spBool)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (allTarget[i].Money > 0)
                {
                    if (!betvalue.ContainsKey(allTarget[i].sp))
                    {
                        betvalue.Add(allTarget[i].sp, allTarget[i].Money);
                    }
                    else
                    {
                        betvalue[allTarget[i].sp] = allTarget[i].Money;
                    }
                }
            }
        }
        // boxBool alone is set, so later saves and multipleSelect use the "B" keys.
        boxBool = true;
        spBool = false;
        fpBool = false;
        bpBool = false;
        stanBool = false;
        // Labels keep the plain nameInt but amounts load from nameInt + "B", so a box stake and a
        // standard stake on the same cell live under separate keys. Example: cell "705" reads
        // betvalue["705B"].
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].nameText.text = allTarget[i].nameInt;
            var tempnam = allTarget[i].nameInt + "B";
            if (betvalue.ContainsKey(tempnam))
            {
                allTarget[i].Money = betvalue[tempnam];
                allTarget[i].middleMoney = betvalue[tempnam];
                allTarget[i].thisVal = betvalue[tempnam];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }
        }
        setsObj.SetActive(true);
        // Marks the set named by the first character of cell 0's key; that character must be an
        // alphaNames entry.
        setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
        toggleYes = false;
    }
    /// <summary>
    /// function to switch on motor mode
    /// </summary>
    public void motorMode()
    {
        // Disables the motor button, wipes every stake through clearFunc, and sets multiplier to 1
        // so the shown double total equals betMoney outside scene 3; then shows the motor panel.
        motorMain.MotorButton.interactable = false;
        clearFunc();
        multiplier = 1;
        motor.SetActive(true);
        return;
    }

    //function to handle multiple bet actions
    public void multipleSelect(buttonHoldTripleFun button, int money)
    {
        // Applies one multi-bet amount for a cell across every selected series and set. The cell
        // part of the key is the last two characters of button.nameInt, e.g. "3705" gives "05". An
        // amount above zero sets the stake, and zero or below removes it.
        string name = "";
        for (int x = 0; x < series.Length; x++)
        {
            if (seriesBool[x])
            {
                for (int y = 0; y < sets.Length; y++)
                {
                    // A non-interactable BoxButton means box mode, so "B" is appended; when
                    // BoxButton is null the suffix is never added.
                    if (BoxButton != null)
                    {

                        if (!BoxButton.interactable)
                        {
                            name = button.nameInt.Substring(button.nameInt.Length - 2);
                            name = name + "B";
                        }
                        else
                        {
                            name = button.nameInt.Substring(button.nameInt.Length - 2);
                        }
                    }
                    else
                    {
                        name = button.nameInt.Substring(button.nameInt.Length - 2);
                    }
                    // Scene 1 prefixes the series and set digits (x 3, y 7 gives "3705"), and
                    // other scenes prefix alphaNames[y]. Outside scene 1 the key ignores x, so
                    // with several series selected the later passes find the amount already equal
                    // to money and add nothing.
                    if (setsBool[y])
                    {
                        if (sceneNum == 1)
                        {
                            name = x.ToString() + y.ToString() + name;
                        }
                        else
                        {
                            name = alphaNames[y] + name;
                        }

                        // Row totals move by the difference between old and new amounts, weighted
                        // by multiplyInts[y] unless fThree is set. Example: stored 20, new 50,
                        // weight 3 raises rowInts[y] by 90, and going back from 50 to 20 lowers it
                        // by 90.
                        if (money > 0)
                        {
                            if (betvalue.ContainsKey(name))
                            {
                                // Stored amount at or above the new one: the row drops by the
                                // weighted difference, which is zero when they are equal.
                                if (betvalue[name] >= money)
                                {
                                    var tempbet = betvalue[name] - money;
                                    betvalue[name] = money;
                                    if (!fThree)
                                    {
                                        rowInts[y] -= tempbet * multiplyInts[y];
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[y].text = rowInts[y].ToString();
                                            rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        rowInts[y] -= tempbet;
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[y].text = rowInts[y].ToString();
                                            rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    // Stored amount below the new one: the row rises by the
                                    // weighted difference.
                                    var tempbetx = money - betvalue[name];
                                    betvalue[name] = money;
                                    if (!fThree)
                                    {
                                        rowInts[y] += tempbetx * multiplyInts[y];
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[y].text = rowInts[y].ToString();
                                            rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        rowInts[y] += tempbetx;
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[y].text = rowInts[y].ToString();
                                            rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A new key adds its whole amount, e.g. 40 with weight 2 adds 80
                                // to rowInts[y], or 40 in three-fold mode.
                                betvalue.Add(name, money);
                                if (!fThree)
                                {
                                    rowInts[y] += money * multiplyInts[y];
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[y].text = rowInts[y].ToString();
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    rowInts[y] += money;
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[y].text = rowInts[y].ToString();
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Zero or below takes the key's weighted amount back out of the row
                            // and removes it; Remove on a missing key just returns false.
                            if (betvalue.ContainsKey(name))
                            {
                                if (!fThree)
                                {
                                    rowInts[y] -= betvalue[name] * multiplyInts[y];
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[y].text = rowInts[y].ToString();
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    rowInts[y] -= betvalue[name];
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[y].text = rowInts[y].ToString();
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                        Debug.Log(rowTexts[y].text);
                                    }
                                }
                            }
                            betvalue.Remove(name);
                        }
                        name = button.nameInt.Substring(button.nameInt.Length - 2);

                    }
                }
            }
            // In fp, bp and sp modes the key is the cell's own bp, fp or sp string, and the whole
            // amount counts toward rowInts[0] without any weight. These blocks sit inside the
            // series loop, so they run once per series index; after the first pass the stored
            // value already equals money, and later passes change nothing.
            if (bpBool)
            {
                name = button.bp;
                if (money > 0)
                {
                    if (betvalue.ContainsKey(name))
                    {
                        if (betvalue[name] >= money)
                        {
                            var u = betvalue[name] - money;
                            // betMoney is also adjusted here, but it is rebuilt from rowInts after
                            // the loop, so only the rowInts change lasts.
                            betMoney -= u;
                            rowInts[0] -= u;
                            betvalue[name] = money;
                        }
                        else
                        {
                            var u = money - betvalue[name];
                            rowInts[0] += u;
                            betMoney += u;
                            betvalue[name] = money;
                        }
                    }
                    else
                    {
                        // A new fp, bp or sp key adds its full amount to row 0.
                        rowInts[0] += money;
                        betMoney += money;
                        betvalue.Add(name, money);
                    }
                }
                else
                {
                    // Removing an fp, bp or sp key takes its amount out of row 0 as well.
                    if (betvalue.ContainsKey(name))
                    {
                        betMoney -= betvalue[name];
                        rowInts[0] -= betvalue[name];
                        betvalue.Remove(name);
                    }
                }
                name = button.bp;

            }
            if (fpBool)
            {
                name = button.fp;
                if (money > 0)
                {
                    if (betvalue.ContainsKey(name))
                    {
                        if (betvalue[name] >= money)
                        {
                            var u = betvalue[name] - money;
                            betMoney -= u;
                            rowInts[0] -= u;
                            betvalue[name] = money;
                        }
                        else
                        {
                            var u = money - betvalue[name];
                            rowInts[0] += u;
                            betMoney += u;
                            betvalue[name] = money;
                        }
                    }
                    else
                    {
                        rowInts[0] += money;
                        betMoney += money;
                        betvalue.Add(name, money);
                    }
                }
                else
                {
                    if (betvalue.ContainsKey(name))
                    {
                        betMoney -= betvalue[name];
                        rowInts[0] -= betvalue[name];
                        betvalue.Remove(name);
                    }
                }
                name = button.fp;

            }
            if (spBool)
            {
                name = button.sp;
                if (money > 0)
                {
                    if (betvalue.ContainsKey(name))
                    {
                        if (betvalue[name] >= money)
                        {
                            var u = betvalue[name] - money;
                            betMoney -= u;
                            betvalue[name] = money;
                            rowInts[0] -= u;
                        }
                        else
                        {
                            var u = money - betvalue[name];
                            betMoney += u;
                            betvalue[name] = money;
                            rowInts[0] += u;
                        }
                    }
                    else
                    {
                        betMoney += money;
                        betvalue.Add(name, money);
                        rowInts[0] += money;
                    }
                }
                else
                {
                    if (betvalue.ContainsKey(name))
                    {
                        betMoney -= betvalue[name];
                        rowInts[0] -= betvalue[name];
                        betvalue.Remove(name);
                    }
                }
                name = button.sp;

            }
        }
        // Only scene 2 writes the amount back into the cell's own fields.
        if (sceneNum == 2)
        {
            button.Money = money;
            button.middleMoney = money;
            button.thisVal = money;
        }
        // betMoney is rebuilt as the sum of all row totals, e.g. rowInts {60, 0, 40} gives 100.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            betMoney += rowInts[i];
        }
        mainmoneyText.text = mainMoney.ToString();
        // With advance draws selected, betText shows the total times their count, e.g. 100 × 3
        // draws = 300. Scene 3 shows ten times that (3000) as the double total, and other scenes
        // multiply by multiplier.
        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                // Outside scene 3, rows with a positive total show it doubled. With draws
                // selected, rows at zero keep their old text, while the branch without draws
                // blanks them.
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = (rowInts[i] * 2).ToString();
                    }
                }
                betDoubleText.text = ((betMoney * apimain.advancebet.selectedTimes.Count) * multiplier).ToString();
            }
            Debug.Log(apimain.advancebet.selectedTimes.Count);
        }
        else
        {
            betText.text = betMoney.ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                for (int i = 0; i < rowTexts.Length; i++)
                {
                    if (rowInts[i] > 0)
                    {
                        rowTexts[i].text = (rowInts[i] * 2).ToString();
                    }
                    else
                    {
                        rowTexts[i].text = "";
                    }
                }
                betDoubleText.text = (betMoney * multiplier).ToString();
            }
        }
    }

    //function to switch to two fold mode
    public void ftwoFunc()
    {
        // Two-fold mode: its own button is disabled and the three-fold one enabled, and every
        // stake is wiped first, so no stored row total mixes weighted and unweighted amounts.
        ftwo.interactable = false;
        fthree.interactable = true;
        clearFunc();
        fThree = false;
        toggleDisable.SetActive(true);
        // multiplier 2 makes the shown double total twice betMoney outside scene 3; of the
        // multiplier toggles, only the two-fold one stays enabled.
        multiplier = 2;
        twoMult.enabled = true;
        fourMult.enabled = false;
        sixMult.enabled = false;
        tenMult.enabled = false;
        // Each row label shows its own weight, e.g. "*3" for a row whose multiplyInts entry is 3.
        for (int x = 0; x < multiplyTexts.Length; x++)
        {
            multiplyTexts[x].text = "*" + multiplyInts[x].ToString();
        }
        return;
    }

    //function to switch to three fold mode
    public void fthreeFunc()
    {
        Debug.Log("ranTwo");
        // Three-fold mode: clears everything, hides toggleDisable and sets fThree, so new stakes
        // count unweighted. multiplier keeps whatever value it had.
        ftwo.interactable = true;
        fthree.interactable = false;
        clearFunc();
        toggleDisable.SetActive(false);
        fThree = true;
        // Every row label reads "*2" regardless of multiplyInts.
        for (int x = 0; x < multiplyTexts.Length; x++)
        {
            multiplyTexts[x].text = "*2";
        }
        return;
    }

    //function on assigning number and storing against its key index
    public void tripleLogicSeries()
    {
        // Before renaming, the visible cells' stakes are saved under their current keys. Zero
        // cells are skipped, so older amounts under those keys stay.
        for (int z = 0; z < allTarget.Length; z++)
        {
            if (allTarget[z].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[z].nameInt))
                {
                    betvalue.Add(allTarget[z].nameInt, allTarget[z].Money);
                }
                else
                {
                    betvalue[allTarget[z].nameInt] = allTarget[z].Money;
                }
            }
        }
        // The clicked object's name becomes the series prefix, so series buttons must be named by
        // their series digit.
        initialsSeries = EventSystem.current.currentSelectedGameObject.name;
        // Keys in scenes 2 and 3 carry only the set prefix, so a series change leaves them as they
        // were. Scene 1 keys are series + set + two-digit cell, e.g. series "3", set "7", cell 5
        // give "3705", and cell 42 gives "3742".
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                // Indices below 10 get a leading zero so the cell part has two digits.
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                // Each cell then loads the amount stored under its new key, or is blanked when
                // none exists.
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
        else
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
    }

    //function on assigning number and storing against its key index
    public void tripleLogicSets()
    {
        // The visible stakes are saved under their current keys before the set prefix changes;
        // zero cells are skipped.
        for (int z = 0; z < allTarget.Length; z++)
        {
            if (allTarget[z].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[z].nameInt))
                {
                    betvalue.Add(allTarget[z].nameInt, allTarget[z].Money);
                }
                else
                {
                    betvalue[allTarget[z].nameInt] = allTarget[z].Money;
                }
            }
        }
        // The clicked object's name becomes the set prefix and must parse as an integer, because
        // it also picks the border colour.
        initials = EventSystem.current.currentSelectedGameObject.name;
        Debug.Log("meee");
        border.color = borderColor[int.Parse(initials)];
        // Scenes 2 and 3 build keys as set prefix + two-digit cell; scene 1 puts the series digit
        // in front.
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
        else
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
    }

    //function to enable series from all series
    public void tripleLogicSeriesCheck()
    {
        int a = 0;
        for (int x = 0; x < series.Length; x++)
        {
            if (!series[x])
            {
                a++;
            }
        }
        if (a == 10)
        {
            allSeries.isOn = true;
        }
        // While toggleYes is raised, as by allSeriesToggle, the series prefix stays as the caller
        // set it instead of coming from the clicked object's name.
        if (!toggleYes)
        {
            initialsSeries = EventSystem.current.currentSelectedGameObject.name;
        }
        if (sceneNum == 3 || sceneNum == 2)
        {
            // Each selected set is handled in turn: its digit becomes initials, the cells are
            // renamed, and every staked cell's amount is matched against betvalue. The same
            // on-screen amounts are therefore applied to every selected set.
            for (int t = 0; t < setsBool.Length; t++)
            {
                if (setsBool[t])
                {
                    initials = t.ToString();
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        // Only cells with a stake are matched; a cell at zero leaves any stored
                        // amount for its key untouched.
                        if (allTarget[i].Money > 0)
                        {
                            if (betvalue.ContainsKey(allTarget[i].nameInt))
                            {
                                // Reconciling moves betMoney and rowInts[t] by the change in
                                // amount, weighted by multiplyInts[t] unless fThree. Example:
                                // stored 30, cell 10, weight 2: u is 20 and both drop by 40. Equal
                                // amounts take the else branch with u 0.
                                if (betvalue[allTarget[i].nameInt] > allTarget[i].Money)
                                {
                                    var u = betvalue[allTarget[i].nameInt] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        var x = u * multiplyInts[t];
                                        betMoney -= x;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        // The set index t doubles as the row index.
                                        var f = t;
                                        rowInts[f] -= x;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney -= u;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = t;
                                        rowInts[f] -= u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    var u = allTarget[i].Money - betvalue[allTarget[i].nameInt];
                                    if (!fThree)
                                    {
                                        var x = u * multiplyInts[t];
                                        betMoney += x;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = t;
                                        rowInts[f] += x;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney += u;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = t;
                                        rowInts[f] += u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A new key adds the full amount (times the row weight in two-fold
                                // mode); the assignment after Add stores the same value again.
                                betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                                if (!fThree)
                                {

                                    var x = allTarget[i].Money * multiplyInts[t];
                                    Debug.Log(multiplyInts[t]);

                                    betMoney += x;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[t] += x;
                                    rowTexts[t].text = rowInts[t].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[t].text = (rowInts[t] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += allTarget[i].Money;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[t] += allTarget[i].Money;
                                    rowTexts[t].text = rowInts[t].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[t].text = (rowInts[t] * 2).ToString();
                                    }
                                }
                            }
                        }
                    }
                    // Outside scene 3 the row range labels follow the series prefix, e.g. series
                    // "4" and row 2 give "4200-4299".
                    if (sceneNum != 3)
                    {
                        for (int i = 0; i < rowRange.Length; i++)
                        {
                            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
                        }
                    }
                    // Totals are refreshed after each selected set, so the last refresh covers all
                    // of them; the advance-draw and scene-3 factors are as in multipleSelect.
                    mainmoneyText.text = mainMoney.ToString();
                    if (apimain.advancebet.selectedTimes.Count > 0)
                    {
                        betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = ((betMoney * apimain.advancebet.selectedTimes.Count) * multiplier).ToString();
                        }
                        Debug.Log(apimain.advancebet.selectedTimes.Count);
                    }
                    else
                    {
                        betText.text = betMoney.ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * multiplier).ToString();
                        }
                    }
                }
            }
        }
        else
        {
            // Scene 1: keys are series + set + cell, e.g. "3705", and the set index y also selects
            // the row.
            for (int y = 0; y < setsBool.Length; y++)
            {
                if (setsBool[y])
                {
                    initials = y.ToString();
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        // Same reconciliation as the other branch, now with row y and weight
                        // multiplyInts[y].
                        if (allTarget[i].Money > 0)
                        {
                            if (betvalue.ContainsKey(allTarget[i].nameInt))
                            {
                                if (betvalue[allTarget[i].nameInt] > allTarget[i].Money)
                                {
                                    var u = betvalue[allTarget[i].nameInt] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        var x = u * multiplyInts[y];
                                        betMoney -= x;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = y;
                                        rowInts[f] -= x;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney -= u;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = y;
                                        rowInts[f] -= u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    var u = allTarget[i].Money - betvalue[allTarget[i].nameInt];
                                    if (!fThree)
                                    {
                                        var x = u * multiplyInts[y];
                                        betMoney += x;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = y;
                                        rowInts[f] += x;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        betMoney += u;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        var f = y;
                                        rowInts[f] += u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                                if (!fThree)
                                {

                                    var x = allTarget[i].Money * multiplyInts[y];
                                    Debug.Log(multiplyInts[y]);

                                    betMoney += x;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[y] += x;
                                    rowTexts[y].text = rowInts[y].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += allTarget[i].Money;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[y] += allTarget[i].Money;
                                    rowTexts[y].text = rowInts[y].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[y].text = (rowInts[y] * 2).ToString();
                                    }
                                }
                            }
                        }
                    }
                    if (sceneNum != 3)
                    {
                        for (int i = 0; i < rowRange.Length; i++)
                        {
                            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
                        }
                    }
                    mainmoneyText.text = mainMoney.ToString();
                    if (apimain.advancebet.selectedTimes.Count > 0)
                    {
                        betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = ((betMoney * apimain.advancebet.selectedTimes.Count) * multiplier).ToString();
                        }
                        Debug.Log(apimain.advancebet.selectedTimes.Count);
                    }
                    else
                    {
                        betText.text = betMoney.ToString();
                        if (sceneNum == 3)
                        {
                            betDoubleText.text = (betMoney * 10).ToString();
                        }
                        else
                        {
                            betDoubleText.text = (betMoney * multiplier).ToString();
                        }
                    }
                }
            }
        }
    }

    //function to enable sets from all sets
    public void tripleLogicSetsCheck()
    {
        int x = 0;
        int setCount = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i])
            {
                setCount++;
            }
        }
        if (setCount == 10)
        {
            allSets.isOn = true;
        }
        // The clicked object's name is parsed as the set index, so it must be an integer string;
        // unless toggleYes is raised, initials becomes that set's alphaNames entry. colorStore
        // keeps the index for the scene 1 colouring below.
        int w = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (!toggleYes)
        {
            initials = alphaNames[w];
        }
        colorStore = w;
        // Scene 3: each selected series pass renames the cells to initials + two-digit cell. The
        // key ignores the series, so later passes find the amounts already equal and add nothing.
        // x counts the selected series.
        if (sceneNum == 3)
        {
            for (int y = 0; y < seriesBool.Length; y++)
            {
                if (seriesBool[y])
                {
                    x++;
                    initialsSeries = y.ToString();
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        if (allTarget[i].Money > 0)
                        {
                            // tenname is the stake key: nameInt + "B" in box mode (BoxButton
                            // non-interactable), otherwise the plain nameInt.
                            string tenname = "";
                            if (sceneNum == 3)
                            {
                                if (!BoxButton.interactable)
                                {
                                    tenname = allTarget[i].nameInt + "B";
                                }
                                else
                                {
                                    tenname = allTarget[i].nameInt;
                                }
                            }
                            if (betvalue.ContainsKey(tenname))
                            {

                                // Example of lowering: stored 50, cell 20, row weight 2: u is 30,
                                // and betMoney and rowInts[f] fall by 60.
                                if (betvalue[tenname] > allTarget[i].Money)
                                {
                                    var u = betvalue[tenname] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        // The row is found from the key's first character through
                                        // alphaNames, so that character must be an entry or the
                                        // index comes out as -1.
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        var v = u * multiplyInts[f];
                                        Debug.Log(multiplyInts[y]);
                                        betMoney -= v;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] -= v;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        betMoney -= u;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] -= u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    var u = allTarget[i].Money - betvalue[tenname];
                                    if (!fThree)
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        var v = u * multiplyInts[f];
                                        betMoney += v;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] += v;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        betMoney += u;
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] += u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A new key adds the cell's amount to the row found from its first
                                // character, weighted unless fThree.
                                betvalue.Add(tenname, allTarget[i].Money);
                                var f = alphaNames.IndexOf(tenname[0].ToString());
                                if (!fThree)
                                {
                                    var v = allTarget[i].Money * multiplyInts[f];
                                    Debug.Log(multiplyInts[y]);
                                    betMoney += v;
                                    betvalue[tenname] = allTarget[i].Money;
                                    rowInts[f] += v;
                                    rowTexts[f].text = rowInts[f].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    Debug.Log((f));
                                    betMoney += allTarget[i].Money;
                                    betvalue[tenname] = allTarget[i].Money;
                                    rowInts[f] += allTarget[i].Money;
                                    rowTexts[f].text = rowInts[f].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                            }

                        }
                    }
                }
            }
        }
        else
        if (sceneNum == 2)
        {
            // Scene 2 uses the same keys and rows as scene 3, without the box suffix.
            for (int y = 0; y < seriesBool.Length; y++)
            {
                if (seriesBool[y])
                {
                    x++;
                    initialsSeries = y.ToString();
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        if (allTarget[i].Money > 0)
                        {
                            Debug.Log("q");
                            string tenname = "";
                            tenname = allTarget[i].nameInt;
                            if (betvalue.ContainsKey(tenname))
                            {

                                if (betvalue[tenname] > allTarget[i].Money)
                                {
                                    var u = betvalue[tenname] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        var v = u * multiplyInts[f];
                                        Debug.Log(multiplyInts[y]);
                                        betMoney -= v;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] -= v;

                                        // This branch runs only when sceneNum is 2, so the labels
                                        // inside the scene 1 checks are not written; the row
                                        // labels for scene 2 come from the loop after the series
                                        // loop.
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[f].text = rowInts[f].ToString();
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        betMoney -= u;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] -= u;
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[f].text = rowInts[f].ToString();
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    var u = allTarget[i].Money - betvalue[tenname];
                                    if (!fThree)
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        var v = u * multiplyInts[f];
                                        betMoney += v;
                                        Debug.Log(u);
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] += v;

                                        if (sceneNum == 1)
                                        {
                                            rowTexts[f].text = rowInts[f].ToString();
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = alphaNames.IndexOf(tenname[0].ToString());
                                        betMoney += u;
                                        betvalue[tenname] = allTarget[i].Money;
                                        rowInts[f] += u;
                                        if (sceneNum == 1)
                                        {
                                            rowTexts[f].text = rowInts[f].ToString();
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                betvalue.Add(tenname, allTarget[i].Money);
                                Debug.Log(tenname);
                                var f = alphaNames.IndexOf(tenname[0].ToString());
                                if (!fThree)
                                {
                                    var v = allTarget[i].Money * multiplyInts[f];
                                    Debug.Log(multiplyInts[y]);
                                    betMoney += v;
                                    betvalue[tenname] = allTarget[i].Money;
                                    rowInts[f] += v;

                                    if (sceneNum == 1)
                                    {
                                        rowTexts[f].text = rowInts[f].ToString();
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    Debug.Log((f));
                                    betMoney += allTarget[i].Money;
                                    betvalue[tenname] = allTarget[i].Money;
                                    rowInts[f] += allTarget[i].Money;
                                    if (sceneNum == 1)
                                    {
                                        rowTexts[f].text = rowInts[f].ToString();
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // Scene 2 row labels show each positive total doubled, e.g. 45 shows 90; rows at zero
            // keep their previous text.
            for (int i = 0; i < rowTexts.Length; i++)
            {
                if (rowInts[i] > 0)
                {
                    rowTexts[i].text = (rowInts[i] * 2).ToString();
                }
            }
        }
        else
        {
            // Scene 1: the border takes the set's colour and that set's image goes transparent.
            // int.Parse(initials) requires initials to be a digit string here, so in scene 1 the
            // alphaNames entries must parse as integers.
            border.color = borderColor[int.Parse(initials)];
            colorSets[colorStore].color = alphaCol;
            for (int y = 0; y < seriesBool.Length; y++)
            {
                if (seriesBool[y])
                {
                    x++;
                    // The series digit of each selected pass becomes the key's first character, so
                    // in scene 1 every selected series gets its own keys for the same on-screen
                    // amounts.
                    initialsSeries = y.ToString();
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        if (i < 10)
                        {
                            allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        else
                        {
                            allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                            allTarget[i].nameText.text = allTarget[i].nameInt;
                        }
                        if (allTarget[i].Money > 0)
                        {
                            if (betvalue.ContainsKey(allTarget[i].nameInt))
                            {
                                if (betvalue[allTarget[i].nameInt] > allTarget[i].Money)
                                {
                                    var u = betvalue[allTarget[i].nameInt] - allTarget[i].Money;
                                    if (!fThree)
                                    {
                                        // The row comes from the key's second character, the set
                                        // digit, e.g. "3705" gives row 7.
                                        var f = int.Parse(allTarget[i].nameInt[1].ToString());
                                        var v = u * multiplyInts[f];
                                        Debug.Log(multiplyInts[y]);
                                        betMoney -= v;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[f] -= v;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = int.Parse(allTarget[i].nameInt[1].ToString());
                                        betMoney -= u;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[f] -= u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                                else
                                {
                                    var u = allTarget[i].Money - betvalue[allTarget[i].nameInt];
                                    if (!fThree)
                                    {
                                        var f = int.Parse(allTarget[i].nameInt[1].ToString());
                                        var v = u * multiplyInts[f];
                                        betMoney += v;
                                        Debug.Log(u);
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[f] += v;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                    else
                                    {
                                        var f = int.Parse(allTarget[i].nameInt[1].ToString());
                                        betMoney += u;
                                        betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                        rowInts[f] += u;
                                        rowTexts[f].text = rowInts[f].ToString();
                                        if (sceneNum == 1)
                                        {
                                            rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                betvalue.Add(allTarget[i].nameInt, allTarget[i].Money);
                                var f = int.Parse(allTarget[i].nameInt[1].ToString());
                                if (!fThree)
                                {
                                    var v = allTarget[i].Money * multiplyInts[f];
                                    Debug.Log(multiplyInts[y]);
                                    betMoney += v;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[f] += v;
                                    rowTexts[f].text = rowInts[f].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                                else
                                {
                                    betMoney += allTarget[i].Money;
                                    betvalue[allTarget[i].nameInt] = allTarget[i].Money;
                                    rowInts[f] += allTarget[i].Money;
                                    rowTexts[f].text = rowInts[f].ToString();
                                    if (sceneNum == 1)
                                    {
                                        rowRangeTwo[f].text = (rowInts[f] * 2).ToString();
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // Row range labels use the last selected series processed above.
            for (int v = 0; v < rowRange.Length; v++)
            {
                rowRange[v].text = initialsSeries + v.ToString() + "00-" + initialsSeries + v.ToString() + "99";
            }
        }
        // If all ten series were counted as selected, the all-series toggle is switched on.
        if (x == 10)
        {
            allSeries.isOn = true;
        }
        // Totals are shown with the advance-draw count when any draws are selected, ten times
        // betMoney in scene 3, or betMoney times multiplier elsewhere.
        mainmoneyText.text = mainMoney.ToString();
        if (apimain.advancebet.selectedTimes.Count > 0)
        {
            betText.text = (betMoney * apimain.advancebet.selectedTimes.Count).ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * apimain.advancebet.selectedTimes.Count * 10).ToString();
            }
            else
            {
                betDoubleText.text = ((betMoney * apimain.advancebet.selectedTimes.Count) * multiplier).ToString();
            }

            Debug.Log(apimain.advancebet.selectedTimes.Count);
        }
        else
        {
            betText.text = betMoney.ToString();
            if (sceneNum == 3)
            {
                betDoubleText.text = (betMoney * 10).ToString();
            }
            else
            {
                betDoubleText.text = (betMoney * multiplier).ToString();
            }
        }

    }

    //function to clear all series
    public void tripleLogicSeriesClear()
    {
        Debug.Log("whay");
        // Makes the clicked series the only selected one: multi-bets are blanked, every series
        // toggle goes off under toggleYes, the visible stakes are saved, and then the clicked
        // series is flagged.
        toggleYes = true;
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        for (int i = 0; i < series.Length; i++)
        {
            series[i].isOn = false;
            seriesBool[i] = false;
        }
        for (int z = 0; z < allTarget.Length; z++)
        {
            if (allTarget[z].Money > 0)
            {
                if (!betvalue.ContainsKey(allTarget[z].nameInt))
                {
                    betvalue.Add(allTarget[z].nameInt, allTarget[z].Money);
                }
                else
                {
                    betvalue[allTarget[z].nameInt] = allTarget[z].Money;
                }
            }
        }
        // The clicked object's name must be the series digit, because it both prefixes keys and
        // indexes seriesBool.
        initialsSeries = EventSystem.current.currentSelectedGameObject.name;
        seriesBool[int.Parse(initialsSeries)] = true;

        // Cells are renamed with the scene 1 layout (series + set + cell) whatever sceneNum is.
        for (int i = 0; i < allTarget.Length; i++)
        {

            if (i < 10)
            {
                allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            else
            {
                allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                allTarget[i].nameText.text = allTarget[i].nameInt;
            }
            if (betvalue.ContainsKey(allTarget[i].nameInt))
            {
                allTarget[i].Money = betvalue[allTarget[i].nameInt];
                allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
            }
            else
            {
                allTarget[i].Money = 0;
                allTarget[i].middleMoney = 0;
                allTarget[i].thisVal = 0;
                allTarget[i].inputField.text = "";
            }

        }
        // Row range labels follow the new series, e.g. "3" and row 0 give "3000-3099".
        for (int i = 0; i < rowRange.Length; i++)
        {
            rowRange[i].text = initialsSeries + i.ToString() + "00-" + initialsSeries + i.ToString() + "99";
        }
        toggleYes = false;
        Debug.Log("0020");
        // Results are listed per series: every resultText is blanked, then each entry whose
        // character at index 1 equals the series is appended to the resultText picked by its
        // character at index 2. Example: for series 3, an entry with '3' and '7' at those
        // positions goes to resultText[7]. Both characters must be digits.
        for (int i = 0; i < apimain.resultText.Length; i++)
        {
            apimain.resultText[i].text = "";
        }
        int j = int.Parse(initialsSeries);
        foreach (var item in apimain.results)
        {
            var firstVal = int.Parse(item[1].ToString());
            var lastVal = int.Parse(item[2].ToString());
            if (firstVal == j)
            {
                apimain.resultText[lastVal].text += item;
            }
        }
        return;
    }

    //function to clear only the certain selected series
    public void seriesIndiClear(string first)
    {
        Debug.Log("whay");
        // Removes every stake whose key starts with the given character. The keys are collected
        // first and removed afterwards, because a SortedDictionary cannot be changed while it is
        // being enumerated.
        List<string> betstiers = new List<string>();
        foreach (var item in betvalue)
        {
            if (item.Key[0].ToString() == first)
            {

                betstiers.Add(item.Key);
                Debug.Log(item.Key[1]);
                // Each removed amount leaves the row named by the key's second character (the set
                // digit), weighted unless fThree. Example: key "3705" holding 20 with weight 2
                // lowers rowInts[7] by 40.
                if (!fThree)
                {
                    var row = int.Parse(item.Key[1].ToString());
                    rowInts[row] -= item.Value * multiplyInts[row];
                    Debug.Log("fthree");
                }
                else
                {
                    var row = int.Parse(item.Key[1].ToString());
                    rowInts[row] -= item.Value;
                    Debug.Log("fthree");
                }
            }
        }
        for (int i = 0; i < betstiers.Count; i++)
        {
            betvalue.Remove(betstiers[i]);
        }
        // Row labels and betMoney are rebuilt from the row totals.
        betMoney = 0;
        for (int i = 0; i < rowInts.Length; i++)
        {
            rowTexts[i].text = rowInts[i].ToString();
            if (sceneNum == 1)
            {
                rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
            }
            betMoney += rowInts[i];
        }
        // If the grid shows the cleared series, the prefixes become the highest-index selected
        // series and set, and the cells reload; with none selected the old prefixes stay. The loop
        // indexes setsBool up to seriesBool.Length, so setsBool must be at least that long.
        if (allTarget[0].nameInt[0].ToString() == first)
        {

            for (int u = 0; u < seriesBool.Length; u++)
            {
                if (seriesBool[u])
                {
                    initialsSeries = u.ToString();
                }
                if (setsBool[u])
                {
                    initials = u.ToString();
                }
            }
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }

            }
        }

        // seriesYes is raised around switching the all-series toggle off, so allSeriesToggle
        // returns without its own clearing.
        seriesYes = true;
        allSeries.isOn = false;
        seriesYes = false;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // No advance-draw factor is applied here, unlike in the Check handlers.
        if (sceneNum == 3)
        {
            betDoubleText.text = (betMoney * 10).ToString();
        }
        else
        {
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
        return;
    }

    //function to clear only the certain selected sets
    public void setsIndiClear(string first)
    {
        List<string> betstiers = new List<string>();
        int setNumInt = int.Parse(first);
        // In scene 2 keys begin with the alphaNames entry, so the index is turned into that entry
        // before matching. setNumInt keeps the numeric index for the row arrays. In scene 1 the
        // set digit is a key's second character, after the series digit.
        if (sceneNum == 2)
        {
            first = alphaNames[int.Parse(first)];
        }
        foreach (var item in betvalue)
        {
            if (item.Key[sceneNum == 1 ? 1 : 0].ToString() == first)
            {
                // Matching amounts are subtracted from row setNumInt without weight; the row is
                // also set to 0 further down, after the grid reload.
                rowInts[setNumInt] -= item.Value;
                betstiers.Add(item.Key);
            }
        }
        for (int i = 0; i < betstiers.Count; i++)
        {
            betvalue.Remove(betstiers[i]);
        }
        // If the grid shows the cleared set, initials becomes the alphaNames entry of the
        // highest-index set still selected and the cells reload; with no set selected the old
        // prefix stays. The loop runs to seriesBool.Length while indexing setsBool.
        if (allTarget[0].nameInt[sceneNum == 1 ? 1 : 0].ToString() == first)
        {
            for (int i = 0; i < seriesBool.Length; i++)
            {
                if (setsBool[i])
                {
                    initials = alphaNames[i];
                    Debug.Log(initials);
                }
            }
            if (sceneNum == 3 || sceneNum == 2)
            {
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (i < 10)
                    {
                        allTarget[i].nameInt = initials + "0" + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    else
                    {
                        allTarget[i].nameInt = initials + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    if (betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        allTarget[i].Money = betvalue[allTarget[i].nameInt];
                        allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                        allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                        allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    }
                    else
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }
                }
            }
            else
            {
                // Scene 1 also makes the cleared set's image transparent and remembers it in
                // colorStore.
                colorStore = setNumInt;
                colorSets[colorStore].color = alphaCol;
                for (int i = 0; i < allTarget.Length; i++)
                {
                    if (i < 10)
                    {
                        allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    else
                    {
                        allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                        allTarget[i].nameText.text = allTarget[i].nameInt;
                    }
                    if (betvalue.ContainsKey(allTarget[i].nameInt))
                    {
                        allTarget[i].Money = betvalue[allTarget[i].nameInt];
                        allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                        allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                        allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                    }
                    else
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }

                }
            }
        }
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();

        // Row setNumInt ends at 0 with a blank label; scene 1 also blanks rowRangeTwo at that
        // index, where first is still the numeric string.
        rowInts[setNumInt] = 0;
        Debug.Log(first);
        rowTexts[setNumInt].text = "";
        if (sceneNum == 1)
        {
            rowRangeTwo[int.Parse(first)].text = "";
        }
        // seriesYes is raised while allSets is switched off below, so allSetsToggle skips its work
        // meanwhile.
        seriesYes = true;
        betMoney = 0;
        // betMoney is rebuilt from every row. Scene 2 shows positive rows doubled and leaves the
        // others' text, and the other scenes show plain totals.
        if (sceneNum == 2)
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                if (rowInts[i] > 0)
                {
                    rowTexts[i].text = (rowInts[i] * 2).ToString();
                }
                betMoney += rowInts[i];
            }
        }
        else
        {
            for (int i = 0; i < rowInts.Length; i++)
            {
                rowTexts[i].text = rowInts[i].ToString();
                if (sceneNum == 1)
                {
                    rowRangeTwo[i].text = (rowInts[i] * 2).ToString();
                }
                betMoney += rowInts[i];
            }
        }
        allSets.isOn = false;
        seriesYes = false;
        int setCount = 0;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // Scene 3: setCount counts unselected sets as the loop goes, and whenever the running
        // count equals 10 all cells are blanked and set 0 is selected again. Other scenes call
        // clearFunc when the running count equals 20, which needs at least 20 sets.
        if (sceneNum == 3)
        {
            for (int i = 0; i < sets.Length; i++)
            {
                if (!setsBool[i])
                {
                    setCount++;
                }
                if (setCount == 10)
                {
                    for (int z = 0; z < allTarget.Length; z++)
                    {
                        allTarget[z].Money = 0;
                        allTarget[z].middleMoney = 0;
                        allTarget[z].thisVal = 0;
                        allTarget[z].inputField.text = "";
                    }
                    setsBool[0] = true;
                }
            }
            betDoubleText.text = (betMoney * 10).ToString();
        }
        else
        {
            for (int i = 0; i < sets.Length; i++)
            {
                if (!setsBool[i])
                {
                    setCount++;
                }
                if (setCount == 20)
                {
                    clearFunc();
                }
            }
            betDoubleText.text = (betMoney * multiplier).ToString();
        }
        return;
    }

    //function to clear all sets and select the chosen set
    public void tripleLogicSetsClear()
    {
        Debug.Log("ghghgh");
        // Makes the clicked set the only selected one: multi-bets are blanked, every set toggle
        // goes off and white under toggleYes, and the visible stakes are saved under their current
        // keys, with "B" in scene 3 box mode.
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        toggleYes = true;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
            colorSets[i].color = Color.white;
        }
        string named = "";
        for (int i = 0; i < allTarget.Length; i++)
        {
            if (allTarget[i].Money > 0)
            {
                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable)
                    {
                        named = allTarget[i].nameInt + "B";
                    }
                    else
                    {
                        named = allTarget[i].nameInt;
                    }
                }
                else
                {
                    named = allTarget[i].nameInt;
                }
                if (!betvalue.ContainsKey(named))
                {
                    betvalue.Add(named, allTarget[i].Money);
                }
                else
                {
                    betvalue[named] = allTarget[i].Money;
                }
            }
        }

        // Set index from the clicked object's name; scene 2 also writes it into hkUP.j.
        int w = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        if (sceneNum == 2)
        {
            hkUP.j = w;
        }
        // In every scene the set prefix becomes that set's alphaNames entry.
        initials = alphaNames[w];



        setsBool[w] = true;

        colorStore = w;
        // Scenes 2 and 3: alphaNames entry + two-digit cell, and loading in scene 3 box mode reads
        // the "B" key.
        if (sceneNum == 3 || sceneNum == 2)
        {
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (sceneNum == 3)
                {
                    if (!BoxButton.interactable)
                    {
                        named = allTarget[i].nameInt + "B";
                    }
                    else
                    {
                        named = allTarget[i].nameInt;
                    }
                }
                else
                {
                    named = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(named))
                {
                    allTarget[i].Money = betvalue[named];
                    allTarget[i].middleMoney = betvalue[named];
                    allTarget[i].thisVal = betvalue[named];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
        else
        {
            // Scene 1: the set's image goes transparent, the border takes its colour, and keys are
            // series + set + cell.
            colorSets[colorStore].color = alphaCol;
            border.color = borderColor[w];
            for (int i = 0; i < allTarget.Length; i++)
            {
                if (i < 10)
                {
                    allTarget[i].nameInt = initialsSeries + initials + "0" + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                else
                {
                    allTarget[i].nameInt = initialsSeries + initials + i.ToString();
                    allTarget[i].nameText.text = allTarget[i].nameInt;
                }
                if (betvalue.ContainsKey(allTarget[i].nameInt))
                {
                    allTarget[i].Money = betvalue[allTarget[i].nameInt];
                    allTarget[i].middleMoney = betvalue[allTarget[i].nameInt];
                    allTarget[i].thisVal = betvalue[allTarget[i].nameInt];
                    allTarget[i].inputField.text = allTarget[i].thisVal.ToString();
                }
                else
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
            }
        }
        toggleYes = false;
        return;
    }

    //function to select and clear all series
    public void allSeriesToggle()
    {
        int a = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!series[i])
            {
                a++;
            }
        }
        Debug.Log(a);
        // toggleYes is held for the whole method, so each tripleLogicSeriesCheck call keeps the
        // series prefix set just before it. While seriesYes is raised by the clear methods, the
        // method only drops toggleYes again.
        toggleYes = true;
        if (!seriesYes && a < 10)
        {
            if (allSeries.isOn)
            {
                // Switching on selects each series in turn and runs tripleLogicSeriesCheck after
                // each, so the on-screen amounts are posted for the selection so far; with ten
                // series the check runs ten times.
                for (int i = 0; i < series.Length; i++)
                {
                    series[i].isOn = true;
                    seriesBool[i] = true;
                    initialsSeries = i.ToString();
                    tripleLogicSeriesCheck();
                }
            }
            else
            {
                toggleYes = true;
                // Switching off wipes every bet and row total. It then re-selects only the series
                // the grid shows, the first character of the first cell's key in scene 1 (keys of
                // the other scenes carry no series: cell 00's second character gives series 0), so
                // one series stays selected.
                for (int i = 0; i < allTarget.Length; i++)
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }
                betvalue.Clear();
                for (int i = 0; i < rowInts.Length; i++)
                {
                    rowInts[i] = 0;
                    rowRangeTwo[i].text = "";
                    rowTexts[i].text = "";
                }
                betMoney = 0;
                for (int i = 0; i < series.Length; i++)
                {
                    series[i].isOn = false;
                    seriesBool[i] = false;
                }
                seriesBool[int.Parse(allTarget[0].nameInt[sceneNum == 1 ? 0 : 1].ToString())] = true;
                toggleYes = false;
                return;

            }
        }
        toggleYes = false;
    }

    // function to select and clear all sets
    public void allSetsToggle()
    {
        int setsVal = 0;
        for (int i = 0; i < series.Length; i++)
        {
            if (!sets[i])
            {
                setsVal++;
            }
        }
        // toggleYes is held so each tripleLogicSetsCheck call keeps the initials set just before
        // it; while seriesYes is raised nothing else happens.
        toggleYes = true;
        if (!seriesYes && setsVal < 10)
        {
            if (allSets.isOn)
            {
                // Switching on selects every set in order, setting initials to its alphaNames
                // entry before each tripleLogicSetsCheck call. That call still parses the clicked
                // object's name as an index, so this toggle's name must be an integer string.
                for (int i = 0; i < sets.Length; i++)
                {
                    sets[i].isOn = true;
                    setsBool[i] = true;
                    initials = alphaNames[i];
                    tripleLogicSetsCheck();
                }
            }
            else
            {
                // Switching off blanks the cells and multi-bets, unticks every set, clears
                // everything through clearFunc in scene 2, and reselects the set named by the
                // first character of cell 0's key.
                toggleYes = true;

                for (int i = 0; i < setsBool.Length; i++)
                {
                    sets[i].isOn = false;
                }
                for (int i = 0; i < allTarget.Length; i++)
                {
                    allTarget[i].Money = 0;
                    allTarget[i].middleMoney = 0;
                    allTarget[i].thisVal = 0;
                    allTarget[i].inputField.text = "";
                }

                for (int i = 0; i < multBets.Length; i++)
                {
                    multBets[i].money = 0;
                    multBets[i].tmpIn.text = "";
                }
                if (sceneNum == 2)
                {
                    clearFunc();
                }
                for (int i = 0; i < sets.Length; i++)
                {
                    sets[i].isOn = false;
                    setsBool[i] = false;
                }
                setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                toggleYes = false;
                return;

            }
        }
        toggleYes = false;

    }

    //function to select and clear first half of series
    public void allSetsToggleFirstHalf()
    {
        // setsBool is first synced with the toggles that are off, so a set the user unticked is no
        // longer treated as selected.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }
        int setsVal = 0;
        for (int i = 0; i < 10; i++)
        {
            if (!sets[i])
            {
                setsVal++;
            }
        }
        toggleYes = true;
        if (!seriesYes && setsVal < 10)
        {
            // This half covers sets 0 to 9. Switching on selects each and runs
            // tripleLogicSetsCheck. Switching off clears each with setsIndiClear, then blanks the
            // cells, rows 0 to 9 and the first ten set flags, and reselects the set of cell 0's
            // first key character.
            if (half.isOn)
            {
                for (int i = 0; i < 10; i++)
                {
                    sets[i].isOn = true;
                    setsBool[i] = true;
                    initials = alphaNames[i];
                    tripleLogicSetsCheck();
                }
            }
            else
            {
                toggleYes = true;
                for (int i = 0; i < 10; i++)
                {
                    // Each setsIndiClear call removes that set's stakes and rebuilds betMoney from
                    // the rows.
                    setsIndiClear(i.ToString());
                }
                if (int.Parse(allTarget[0].nameInt[1].ToString()) < 10)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }
                }
                for (int i = 0; i < 10; i++)
                {
                    rowInts[i] = 0;
                    rowTexts[i].text = "";
                    if (sceneNum == 1)
                    {
                        rowRangeTwo[i].text = "";
                    }
                }
                for (int i = 0; i < 10; i++)
                {
                    sets[i].isOn = false;
                    setsBool[i] = false;
                }
                setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                toggleYes = false;
                return;

            }
        }
        toggleYes = false;

    }

    //function to select and clear second half of series
    public void allSetsToggleSecondHalf()
    {
        // Same flag sync as the first half, so unticked sets drop out before the count.
        for (int i = 0; i < sets.Length; i++)
        {
            if (!sets[i].isOn)
            {
                setsBool[i] = false;
            }
        }
        int setsVal = 0;

        for (int i = 10; i < series.Length; i++)
        {
            if (!sets[i])
            {
                setsVal++;
            }
        }
        toggleYes = true;
        if (!seriesYes && setsVal < 10)
        {
            // This half covers sets from index 10 up to the end of sets, with the same select and
            // clear steps as the first half.
            if (secondHalf.isOn)
            {
                for (int i = 10; i < sets.Length; i++)
                {
                    sets[i].isOn = true;
                    setsBool[i] = true;
                    initials = alphaNames[i];
                    tripleLogicSetsCheck();
                }
            }
            else
            {
                toggleYes = true;
                for (int i = 10; i < sets.Length; i++)
                {
                    setsIndiClear(i.ToString());
                }
                if (int.Parse(allTarget[0].nameInt[1].ToString()) > 10)
                {
                    for (int i = 0; i < allTarget.Length; i++)
                    {
                        allTarget[i].Money = 0;
                        allTarget[i].middleMoney = 0;
                        allTarget[i].thisVal = 0;
                        allTarget[i].inputField.text = "";
                    }
                }
                for (int i = 10; i < rowInts.Length; i++)
                {
                    rowInts[i] = 0;
                    rowTexts[i].text = "";
                    if (sceneNum == 1)
                    {
                        rowRangeTwo[i].text = "";
                    }
                }
                // After rows 10 and up are zeroed, betMoney is rebuilt with LINQ's Sum over all
                // rows, so it keeps only the first half's stakes.
                betMoney = rowInts.Sum();
                for (int i = 10; i < sets.Length; i++)
                {
                    sets[i].isOn = false;
                    setsBool[i] = false;
                }
                setsBool[alphaNames.IndexOf(allTarget[0].nameInt[0].ToString())] = true;
                Debug.Log(allTarget[0].nameInt[1].ToString());
                toggleYes = false;
                return;

            }
        }
        toggleYes = false;

    }

    //function to show only even buttons
    public void evenButtons()
    {
        // Shows the cells at even indices and hides the one after each. allTarget needs an even
        // length, and multBets needs at least ten entries.
        for (int i = 0; i < allTarget.Length; i += 2)
        {
            allTarget[i].gameObject.SetActive(true);
            allTarget[i].nameText.gameObject.SetActive(true);
            allTarget[i + 1].gameObject.SetActive(false);
            allTarget[i + 1].nameText.gameObject.SetActive(false);
        }
        for (int i = 0; i < 10; i += 2)
        {
            multBets[i].gameObject.SetActive(true);
            multBets[i + 1].gameObject.SetActive(false);
        }
        return;
    }

    //function to show only odd buttons
    public void oddButtons()
    {
        // Shows the cells at odd indices and hides the one before each.
        for (int i = 1; i < allTarget.Length; i += 2)
        {
            allTarget[i].gameObject.SetActive(true);
            allTarget[i].nameText.gameObject.SetActive(true);
            allTarget[i - 1].gameObject.SetActive(false);
            allTarget[i - 1].nameText.gameObject.SetActive(false);
        }
        // As in evenButtons, multBets needs at least ten entries; here its odd entries are shown.
        for (int i = 1; i < 10; i += 2)
        {
            multBets[i].gameObject.SetActive(true);
            multBets[i - 1].gameObject.SetActive(false);
        }
        return;
    }

    //function to show all buttons
    public void allButtons()
    {
        // Shows every cell, label and multi-bet again, undoing evenButtons or oddButtons.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].gameObject.SetActive(true);
            allTarget[i].nameText.gameObject.SetActive(true);
        }
        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].gameObject.SetActive(true);
        }
        return;
    }
    //function to handle series toggle
    public void seriesChanges()
    {
        // Toggle callback; the check reads the clicked object's name only when toggleYes is down.
        tripleLogicSeriesCheck();
    }

    //function to handle sets toggle
    public void setsChanges()
    {
        // tripleLogicSetsCheck always parses the clicked object's name, so the calling toggle must
        // be named by its set index.
        tripleLogicSetsCheck();
    }

    //function to ssign numbers to horizontal rows
    public void horiZontalRows()
    {
        // The clicked object's name gives the first cell of a ten-cell run, e.g. "30" applies
        // assignMoneyFunc to cells 30 to 39; firstCell + 9 must be a valid index.
        var firstCell = int.Parse(EventSystem.current.currentSelectedGameObject.name);
        for (int i = firstCell; i < firstCell + 10; i++)
        {
            allTarget[i].assignMoneyFunc();
        }
        return;
    }

    //function to ssign numbers to vertical rows
    public void verticalRows()
    {
        // The clicked name gives a column start, and stepping by 10 up to 99 covers one column,
        // e.g. "4" hits 4, 14, …, 94.
        for (int i = int.Parse(EventSystem.current.currentSelectedGameObject.name); i < 100; i += 10)
        {
            allTarget[i].assignMoneyFunc();
        }
        return;
    }

    //function to assign numbers to all rows
    public void allRowsthree()
    {
        // Calls assignMoneyFunc on every cell in index order.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].assignMoneyFunc();
        }
        return;
    }

    //function to reset all sceen details
    public void clearFunc()
    {
        // Full reset of stakes, multi-bets, row totals and set selection, after which default
        // series and set flags are picked again from the cell keys.
        betvalue.Clear();
        // toggleYes stays raised while the set toggles are switched off.
        toggleYes = true;

        for (int i = 0; i < multBets.Length; i++)
        {
            multBets[i].money = 0;
            multBets[i].tmpIn.text = "";
        }
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].Money = 0;
            allTarget[i].middleMoney = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].inputField.text = "";
        }
        for (int i = 0; i < rowInts.Length; i++)
        {
            rowInts[i] = 0;
            rowTexts[i].text = "";
            if (sceneNum == 1)
            {
                rowRangeTwo[i].text = "";
            }
        }
        betMoney = 0;
        for (int i = 0; i < sets.Length; i++)
        {
            sets[i].isOn = false;
            setsBool[i] = false;
            colorSets[i].color = Color.white;
        }
        toggleYes = false;
        mainmoneyText.text = mainMoney.ToString();
        betText.text = betMoney.ToString();
        // With betMoney at 0 every version of the double total reads 0; scene 1 rewrites it below.
        betDoubleText.text = (betMoney * 2).ToString();
        if (sceneNum == 1)
        {
            // Scene 1 reselects the series from cell 0's first key character and the set from cell
            // 1's second, both of which must be digits, and makes that set's image transparent.
            // betDoubleText is written twice, and the multiplier version is the one that stays.
            seriesBool[int.Parse(allTarget[0].nameInt[0].ToString())] = true;
            setsBool[int.Parse(allTarget[1].nameInt[1].ToString())] = true;
            colorSets[int.Parse(allTarget[1].nameInt[1].ToString())].color = alphaCol;
            betDoubleText.text = (betMoney * 10).ToString();
            betDoubleText.text = (betMoney * multiplier).ToString();

        }
        else
        {
            // Other scenes select series 0, and the set from cell 1's first key character through
            // alphaNames; in scene 3 this happens only in box or standard mode.
            seriesBool[0] = true;
            if (sceneNum == 3)
            {
                if (!BoxButton.interactable || !stanButton.interactable)
                {
                    setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
                }
            }
            else
            {
                Debug.Log(alphaNames.IndexOf(allTarget[1].nameInt[0].ToString()));
                setsBool[alphaNames.IndexOf(allTarget[1].nameInt[0].ToString())] = true;
            }
        }
        // Scene 2 also switches off the family and half toggles and blanks outSelectNums.
        if (sceneNum == 2)
        {
            if (familyTogg.isOn)
            {
                familyTogg.isOn = false;
            }
            half.isOn = false;
            secondHalf.isOn = false;
            apimain.advancebet.outSelectNums.text = "";
        }
        // Advance-draw choices are cleared in every scene, and both all-toggles are switched off.
        apimain.advancebet.clearAll();
        apimain.advancebet.selectNums.text = "";
        allSeries.isOn = false;
        allSets.isOn = false;
        Debug.Log("ran");
    }

    //functions to switch between coin of thousand value
    public void thousandCoins()
    {
        // Each coin method sets chips and shows a single highlight: 1 uses index 0, 5 index 1, 10
        // index 2, 50 index 3, 100 index 4, 500 index 5, and both 1000 and 5000 index 6.
        chips = 1000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
    }

    public void fiveHundredCoins()
    {
        // Every highlight is hidden first, so only the chosen one stays visible.
        chips = 500;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[5].gameObject.SetActive(true);
    }
    public void tenCoins()
    {
        chips = 10;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[2].gameObject.SetActive(true);
    }
    public void oneCoins()
    {
        chips = 1;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[0].gameObject.SetActive(true);
    }
    public void fiveThousandCoins()
    {
        // Shares highlight index 6 with the thousand chip.
        chips = 5000;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[6].gameObject.SetActive(true);
    }
    public void fiveCoins()
    {
        chips = 5;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[1].gameObject.SetActive(true);
    }
    public void fifityCoins()
    {
        chips = 50;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[3].gameObject.SetActive(true);
    }
    public void hundredCoins()
    {
        chips = 100;
        for (int i = 0; i < chipHighlights.Length; i++)
        {
            chipHighlights[i].gameObject.SetActive(false);
        }
        chipHighlights[4].gameObject.SetActive(true);
    }

    //function to switch to advanced bet menu
    public void advancedBetFunc()
    {
        // Shows the advanced bet panel; F5 in Update calls it as well.
        advanceObj.SetActive(true);
    }

    //functions to clear all bet value except interface function to appear smoothly
    public void cancelBetRight()
    {
        // Blanks every cell's stake fields only; betvalue, rowInts and betMoney keep their values.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;
        }
    }

    //functions to clear all bet value except interface
    public void cancelbetClear()
    {
        // Same as cancelBetRight, and it also deletes the PlayerPrefs key "allTarget" + index for
        // each cell, e.g. "allTarget0" to "allTarget99" for 100 cells.
        for (int i = 0; i < allTarget.Length; i++)
        {
            allTarget[i].inputField.text = "";
            allTarget[i].Money = 0;
            allTarget[i].thisVal = 0;
            allTarget[i].middleMoney = 0;
            PlayerPrefs.DeleteKey("allTarget" + i.ToString());
        }
    }


    /// <summary>
    ///serializable containers for bet keys and values
    /// </summary>

    //inits
    [Serializable]
    public class jsonClassThousand
    {
        /// <summary>
        /// Growable lists of float amounts and string names; [Serializable] lets Unity's serializer
        /// include the public fields of this nested class.
        /// </summary>
        public List<float> keyvalue = new List<float>();

        public List<string> keyName = new List<string>();
    }

    [Serializable]
    public class jsonClassHundred
    {
        /// <summary>
        /// Fixed-length arrays that stay null until assigned.
        /// </summary>
        public float[] keyvalue;

        public string[] keyName;
    }

    [Serializable]
    public class jsonClassTen
    {
        /// <summary>
        /// Same shape as jsonClassHundred: float array and string array, null until assigned.
        /// </summary>
        public float[] keyvalue;

        public string[] keyName;
    }
}
