/*
 * Writes each ticket as a small PDF with iTextSharp, sends it to the operating system's Print
 * verb, and manages the reprint list. The folder under Application.dataPath/printHistory is picked
 * by TmainLogic.sceneNum: 3 is hockey, 1 is thousand and anything else is future. GenerateFile
 * stores its file in path and prints it at once. reprint fills the rePrintTwelve slots, pathSelect
 * records the chosen one in CurrentDataPath, and ReprintButton or ViewFile act on that.
 * generateTextFile builds a plain-text receipt and keeps a short history in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System;
using UnityEngine;
using iTextSharp;
using iTextSharp.awt.geom;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Paragraph = iTextSharp.text.Paragraph;
using Font = iTextSharp.text.Font;
using Process = System.Diagnostics.Process;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Networking;
using suihkulokki;
using UnityEngine.EventSystems;

public class printThousand : MonoBehaviour
{
    /// <summary>
    /// Path of the last PDF written by GenerateFile, which PrintFiles prints.
    /// </summary>
    public string path;
    public apiMain wheelrotation;
    public long codeDemo;
    /// <summary>
    /// Next PlayerPrefs history slot; starts at 0 for each instance and is not read back from
    /// PlayerPrefs.
    /// </summary>
    int historySlot;
    string columns;
    /// <summary>
    /// Path of the PDF picked in the reprint list; cleared by closePrint.
    /// </summary>
    public string CurrentDataPath;
    public rePrintTwelve[] reprintObj;
    /// <summary>
    /// The number of PDFs kept is no plus one; reprint deletes the rest.
    /// </summary>
    public int no;
    string fileName;
    public newTabWebgl newtab;
    public RawImage imBar;
    Texture2D tex;
    rePrintTwelve reprintT;
    string receiptTickNum;
    string lastTickNum;
    public GameObject rePrintObj;
    public TextMeshProUGUI tmp;

    public void Start()
    {
        tex = new Texture2D(256, 256);

    }
    public void reprint()
    {
        string path = "";
        
                if (wheelrotation.TmainLogic.sceneNum == 3)
                {
                    path = UnityEngine.Application.dataPath + "/printHistory/hockey/";
                }
                else if (wheelrotation.TmainLogic.sceneNum == 1)
                {
                    path = UnityEngine.Application.dataPath + "/printHistory/thousand/";
                }
                else
                {
                    path = UnityEngine.Application.dataPath + "/printHistory/future/";
                }
                
                System.IO.DirectoryInfo di = new DirectoryInfo(path);
                // idx counts the files seen after the first no+1. Example: no 7 and 10 files give
                // idx 2, so two are deleted and eight remain.
                int idx = 0;
                int len = 0;
                List<FileInfo> fileList = new List<FileInfo>();
                // This first pass only counts, so the deletions below use a list taken before any
                // file changes.
                foreach (FileInfo file in di.GetFiles("*.pdf"))
                {
                    fileList.Add(file);
                    if (len > no)
                    {
                        idx++;
                    }
                    len++;

                }
                if (idx > 0)
                {
                    // Deletes the first idx files in the order GetFiles returned them.
                    for (int n = 0; n < idx; n++)
                    {
                        fileList[n].Delete();
                    }

                }

                // Listed again after the deletions, so only the kept files reach the slots.
                var files = new List<FileInfo>(8);
                foreach (FileInfo file in di.GetFiles("*.pdf"))
                {

                    files.Add(file);
                }
                int slot = 0;
                // Slots fill from the last listed file backwards, so reprintObj needs at least as
                // many entries as files remain.
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    UnityEngine.Debug.Log(i);
                    reprintObj[slot].dataPath = files[i].DirectoryName + "/" + files[i].Name;
                    
                    // Files already renamed by ReprintButton contain "rep", so they cannot be
                    // reprinted again; names containing "del" are locked too.
                    if(files[i].Name.Contains("rep") ||files[i].Name.Contains("del"))
                    {
                        reprintObj[slot].button.interactable=false;
                    }
                    else
                    {
                        reprintObj[slot].button.interactable = true;
                    }
                    // Turns the stored file name back into a label. It drops ".pdf", restores the
                    // time colons that GenerateFile turned into underscores, and spreads the
                    // fields apart. Example: "123(10_30(40(.pdf" becomes 123, 10:30 and 40
                    // separated by wide gaps.
                    reprintObj[slot].textName.text = files[i].Name.Substring(0, files[i].Name.Length - 4).Replace("_", ":").Replace("(", "                ");
                    slot = slot + 1;
                }
        rePrintObj.SetActive(true);

    }
    public void closePrint()
    {
        CurrentDataPath = null;
        wheelrotation.TmainLogic.reprintObj.SetActive(false);
    }




    public void pathSelect()
    {
        // The clicked button must be the selected UI object and carry a rePrintTwelve component.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;

    }

    public void ReprintButton()
    {

        // A missing or unset CurrentDataPath only logs and returns.
        if (System.IO.File.Exists(CurrentDataPath))
        {
            UnityEngine.Debug.Log("file found");
        }
        else
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }
        try
        {
            wheelrotation.TmainLogic.deleteButton.interactable = false;
            // Copied so the exit handler renames the file that was printed even if another entry
            // is picked meanwhile.
            string printPath = CurrentDataPath;
            // The shell Print verb hands the PDF to whatever application the system associates
            // with it.
            Process p = new Process()
            {
                


                StartInfo = new ProcessStartInfo()
                {


                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Normal,

                    UseShellExecute = true,

                    FileName = CurrentDataPath,
                    Verb = "Print"




                }
            };
            p.Start();
            p.EnableRaisingEvents = true;
            // When printing ends, "     reprinted.pdf" replaces ".pdf" in the file name, which
            // makes reprint lock the file next time.
            p.Exited += (sender, e) =>
            {
                p.Dispose();
                string pathApp = printPath.Substring(0, printPath.Length - 4);
                System.IO.File.Move(printPath, pathApp + "     reprinted.pdf");

            };



        }
        catch (Exception e)
        {

            // Failures to start printing are only logged.
            UnityEngine.Debug.Log(e);
        }

    }



    public void GenerateFile(string tickNum, string time, System.DateTime datevalue)
    {

        // The time goes into the file name with underscores in place of colons; reprint turns them
        // back.
        string dateTime = time.Replace(":", "_");

        // The file name is ticket(time(points(.pdf. Points are betMoney times 10 for hockey with
        // motor inactive, times 1 for hockey with motor active, and times 2 elsewhere; the printed
        // Points line uses the same factors.
        if (wheelrotation.TmainLogic.sceneNum == 3)
        {
            if (!wheelrotation.TmainLogic.motor.activeInHierarchy)
            {
                path = UnityEngine.Application.dataPath + "/printHistory/hockey/" + tickNum + "(" + dateTime + "(" + (wheelrotation.TmainLogic.betMoney*10).ToString() + "(.pdf";
            }
            else
            {
                path = UnityEngine.Application.dataPath + "/printHistory/hockey/" + tickNum + "(" + dateTime + "(" + wheelrotation.TmainLogic.betMoney.ToString() + "(.pdf";
            }

        }
        else if (wheelrotation.TmainLogic.sceneNum == 1)
        {
            path = UnityEngine.Application.dataPath + "/printHistory/thousand/" + tickNum + "(" + dateTime + "(" + (wheelrotation.TmainLogic.betMoney*2).ToString() + "(.pdf";
        }
        else
        {
            path = UnityEngine.Application.dataPath + "/printHistory/future/" + tickNum + "(" + dateTime + "(" + (wheelrotation.TmainLogic.betMoney*2).ToString() + "(.pdf";
        }
        // The stream is disposed at the end of the block, so the PDF is complete on disk before
        // PrintFiles runs.
        using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate,
                FileAccess.Write))
        {



            // A page of 210 by 800 points with 1-point margins.
            Rectangle rectangle = new Rectangle(210f, 800f);
            Document document = new Document(rectangle, 1f, 1f, 1f, 1f);

            PdfWriter writer = PdfWriter.GetInstance(document, stream);

            document.Open();
            document.NewPage();
            Font font = FontFactory.GetFont("Arial", 8f, iTextSharp.text.Font.BOLD, BaseColor.BLACK);
            Paragraph line = new Paragraph(string.Format("                        " + loginID.logedId), font);
            line.Alignment = Element.ALIGN_LEFT;

            // time must parse as a date and time; it is printed in 12-hour hh:mm form.
            line = new Paragraph(string.Format("   Draw Time :" + DateTime.Parse(time).ToString("hh:mm") + " Date: " + datevalue.ToShortDateString()), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            // Scene 2 prints prefix 15T and every other scene prints 15H, the same rule the
            // barcode below uses.
            if (wheelrotation.TmainLogic.sceneNum != 2)
            {
                // The printed ticket prefix is 15T for Titos and 15H otherwise, as the barcode.
                line = new Paragraph(string.Format("   Ticket Number  : 15H" + tickNum), font);
                line.Alignment = Element.ALIGN_LEFT;
                document.Add(line);
            }
            else
            {
                line = new Paragraph(string.Format("   Ticket Number  : 15T" + tickNum), font);
                line.Alignment = Element.ALIGN_LEFT;
                document.Add(line);
            }
            line = new Paragraph(string.Format("   DOP    :   " + DateTime.Now.ToString("h:mm") + " " + datevalue.ToShortDateString()), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            // Only scene 3 is labelled Hockey; every other scene, including 1 and 2, is labelled
            // Titos.
            if (wheelrotation.TmainLogic.sceneNum == 3)
            {
                line = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "  Hockey"), font);
                line.Alignment = Element.ALIGN_LEFT;
                document.Add(line);
            }
            else
            {
                line = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "     Titos"), font);
                line.Alignment = Element.ALIGN_LEFT;
                document.Add(line);
            }
            line = new Paragraph(string.Format("------------------------------------------------"), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            line = new Paragraph(string.Format("   Num   Qty    Num   Qty    Num   Qty"), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            line = new Paragraph(string.Format("                             "), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);

            Font cellFont = iTextSharp.text.FontFactory.GetFont("Arial", 7f, iTextSharp.text.Font.BOLD, BaseColor.BLACK);
            // Three bet cells per row, each showing key and quantity.
            PdfPTable pdfTable = new PdfPTable(3);
            pdfTable.WidthPercentage = 65;
            UnityEngine.Debug.Log(wheelrotation.TmainLogic.betvalue.Count);

            // Uses the bets held in TmainLogic.betvalue at call time, in its enumeration order.
            foreach (KeyValuePair<string, int> item in wheelrotation.TmainLogic.betvalue)
            {
                columns = item.Key  + "      " + item.Value.ToString() ;
                pdfTable.AddCell(new PdfPCell(new Phrase(columns, cellFont)));
           }
            // The two blank cells finish the last row only when the bet count leaves a remainder
            // of 1 after dividing by 3; e.g. 4 bets plus 2 blanks make two full rows.
            for (int m = 0; m < 2; m++)
            {
                pdfTable.AddCell(new PdfPCell(new Phrase("   ", cellFont)));
            }

            Paragraph paragraph = new Paragraph();
            paragraph.IndentationLeft = 7f;
            pdfTable.HorizontalAlignment = Element.ALIGN_LEFT;
            paragraph.Add(pdfTable);
            paragraph.Alignment = Element.ALIGN_LEFT;
            document.Add(paragraph);
            if (wheelrotation.TmainLogic.sceneNum == 3)
            {
                if (wheelrotation.TmainLogic.motor.activeInHierarchy)
                {
                    line = new Paragraph(string.Format("Points  : " + wheelrotation.TmainLogic.betMoney.ToString()), font);
                    line.Alignment = Element.ALIGN_LEFT;
                    document.Add(line);
                }
                else
                {
                    line = new Paragraph(string.Format("   Qty  : " + (wheelrotation.TmainLogic.betMoney).ToString() + "          Points  : " + (wheelrotation.TmainLogic.betMoney*10).ToString()), font);
                    line.Alignment = Element.ALIGN_LEFT;
                    document.Add(line);
                }


            }
            else
            {
                line = new Paragraph(string.Format("   Points  : " + (wheelrotation.TmainLogic.betMoney*2).ToString()), font);
                line.Alignment = Element.ALIGN_LEFT;
                document.Add(line);
            }

            line = new Paragraph(string.Format("                                    "), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            line = new Paragraph(string.Format("                                    "), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            PdfContentByte pdfContentByte = writer.DirectContent;

            // The barcode carries the same prefix and ticket number as the printed line.
            Barcode128 barcode128 = new Barcode128();
            barcode128.TextAlignment = Element.ALIGN_LEFT;
            if (wheelrotation.TmainLogic.sceneNum == 2)
            {
                barcode128.Code = "15T" + tickNum;
            }
            else
            {
                barcode128.Code = "15H" + tickNum;
            }
            barcode128.StartStopText = false;
            barcode128.CodeType = Barcode.EAN13;
            barcode128.Extended = true;

            iTextSharp.text.Image image = barcode128.CreateImageWithBarcode(pdfContentByte, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
            line = new Paragraph("       ");
            line.Add(new Chunk(image, 0, 0));
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);
            line = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY."), font);
            line.Alignment = Element.ALIGN_LEFT;
            document.Add(line);

            document.Close();
            writer.Close();
        }
        // Prints the file just written, through path.
        PrintFiles();
    }

    public void generateTextFile(string tickNum)
    {
        lastTickNum = tickNum;
        string content = "";
        // Once the eight entries tic0 to tic7 are filled, each entry moves down one key, dropping
        // tic0, and the new ticket goes into tic7.
        if (historySlot > 7)
        {
            UnityEngine.Debug.Log("jj");
            for (int i = 0; i < 8; i++)
            {
                PlayerPrefs.SetString("tic" + i.ToString(), PlayerPrefs.GetString("tic" + (i + 1).ToString()));


            }
            historySlot = 7;

            // Each entry is the ticket, the draw time as HH:mm and betMoney, separated by six
            // spaces.
            PlayerPrefs.SetString("tic" + historySlot.ToString(), tickNum + "      " + wheelrotation.datevalue1.ToString("HH:mm") + "      " + wheelrotation.TmainLogic.betMoney.ToString());

        }
        else
        {

            PlayerPrefs.SetString("tic" + historySlot.ToString(), tickNum + "      " + wheelrotation.datevalue1.ToString("HH:mm") + "      " + wheelrotation.TmainLogic.betMoney.ToString());
        }
        historySlot++;
        UnityEngine.Debug.Log(path);
        content =  content + "Draw Time :" +wheelrotation.nextDrawText.text + " Date: " + System.DateTime.Today.ToString() + "\n";
        content += "Ticket Number  : \n";
        // A comma-separated ticket string prints one number per line.
        string[] values = tickNum.Split(char.Parse(","));
        for (int i = 0; i < values.Length; i++)
        {
            content = content + values[i] + ",\n";
        }
        content = content + "DOP    :   " + DateTime.Now + "\n";
        content = content + "Retailer ID  : " + loginID.logedId + "\n";
        content += "--------------\n";
        content += "      Num   Qty\n";
        content += "------------\n";
        foreach (KeyValuePair<string, int> item in wheelrotation.TmainLogic.betvalue)
        {
            UnityEngine.Debug.Log(item.Key);
            content += "      " + item.Key + "   " + item.Value.ToString() + "\n";
        }

        content += "-----------------------------------------------------------\n";
        // Same multipliers as the PDF: times 2 outside scene 3, times 1 with motor active and
        // times 10 otherwise.
        content = content + "Points  : " + (wheelrotation.TmainLogic.sceneNum != 3 ? wheelrotation.TmainLogic.betMoney*2 : wheelrotation.TmainLogic.motor.activeInHierarchy ? wheelrotation.TmainLogic.betMoney : wheelrotation.TmainLogic.betMoney*10).ToString() + "\n";
        content += "FOR AMUSEMENT PURPOSE ONLY.\n";

        var writer = new ZXing.BarcodeWriter();
        writer.Format = ZXing.BarcodeFormat.QR_CODE;
        writer.Options = new ZXing.QrCode.QrCodeEncodingOptions
        {
            Height = 256,
            Width = 256
        };
        UnityEngine.Debug.Log(content);
        // The receipt goes out as print.rtf through newtab rather than to a printer.
        newtab.DownloadToFile(content, receiptTickNum, "print.rtf");

    }


    private void BtnGenerate_Click()
    {


    }

    void PrintFiles()
    {

        UnityEngine.Debug.Log(path);
        // There is nothing to print until GenerateFile has set path, or when the file is gone.
        if (path == null)
        {
            return;
        }
        if (!File.Exists(path))
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }
        try
        {

            Process p = new Process()
            {


                StartInfo = new ProcessStartInfo()
                {


                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Normal,

                    UseShellExecute = true,
                    FileName = path,
                    Verb = "Print"




                }
            };
            // Unlike ReprintButton, the exit handler here only disposes the process, so fresh
            // tickets keep their names.
            p.Start();
            p.EnableRaisingEvents = true;
            p.Exited += (sender, e) =>
            {
                p.Dispose();
            };

        }
        catch (Exception ex)
        {
            UnityEngine.Debug.Log(ex);
        }
    }

    public void ViewFile()
    {

        if (!string.IsNullOrEmpty(CurrentDataPath))
        {
            UnityEngine.Debug.Log(CurrentDataPath);
            // Application.OpenURL hands the local path to the operating system to open.
            UnityEngine.Application.OpenURL(CurrentDataPath);
        }
    }
}
