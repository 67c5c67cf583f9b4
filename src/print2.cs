/*
 * Builds a small PDF receipt in the printHistory/horse folder under the data path, sends it to the
 * operating system's Print verb, and runs a reprint panel over the same folder. GenerateFile reads
 * bet state from wheelrotation and loginID, writes the PDF, then calls PrintFiles. reprint trims
 * the folder to eight PDFs and fills the reprintObj slots. pathSelect stores the currently
 * selected slot in reprintT and CurrentDataPath, and ReprintButton and ViewFile act on that stored
 * choice. A reprinted file is renamed when the print process exits, and reprint later reads that
 * name to lock the file's slot.
 */
using System.Diagnostics;
using System.IO;
using System;

using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using iTextSharp.text;
using iTextSharp.text.pdf;

public class print2 : MonoBehaviour
{
    /// <summary>
    /// Full path of the last PDF written by GenerateFile. PrintFiles prints whatever path holds and
    /// returns at once when it is null.
    /// </summary>
    public string path;
    /// <summary>
    /// Path picked through pathSelect. closePrint sets it to null, and ViewFile then does nothing
    /// until another pick.
    /// </summary>
    public string CurrentDataPath;
    string fileName;
    /// <summary>
    /// Entry chosen by the last pathSelect call. ReprintButton uses it without a null check, so
    /// pathSelect must run first.
    /// </summary>
    rePrintTwelve reprintT;


    /// <summary>
    /// Supplies the ticket number, draw time, bet total and per-entry amounts that GenerateFile
    /// reads, and holds the panel object that closePrint hides.
    /// </summary>
    public mainLogicATwo2 wheelrotation;
    public long codeDemo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Slots that reprint fills in reverse of the order GetFiles returns. The array needs at least
    /// as many entries as files left after pruning, which is at most eight.
    /// </summary>
    public rePrintTwelve[] reprintObj;
    public void reprint() {

        // Keeps at most eight PDFs in the history folder and lists them. The first pass counts the
        // files and deletes the surplus. The second pass reads the folder again, so the list
        // matches what is left on disk.
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/printHistory/horse/");
        int a = 0;
        int num = 0;
        List<FileInfo> fileList = new List<FileInfo>();
        List<FileInfo> files;

        foreach (FileInfo file in dir.GetFiles("*.pdf"))
        {
            fileList.Add(file);
            // a counts the files past the eighth. With 11 PDFs, num is 8, 9 and 10 on the last
            // three passes, so a ends at 3.
            if (num > 7)
                a++;
            num++;
        }

        if (a > 0)
        {
            // Deletes the first a entries in the order GetFiles returned them, which leaves eight.
            for (int i = 0; i < a; i++)
            {
                fileList[i].Delete();
            }
        }

        files = new List<FileInfo>(8);
        foreach (FileInfo file in dir.GetFiles("*.pdf"))
        {
            files.Add(file);
        }

        a = 0;
        // Walks the remaining files backwards, so the last file GetFiles returns goes into slot 0.
        for (int i = files.Count - 1; i >= 0; i--)
        {
            UnityEngine.Debug.Log(i);
            reprintObj[a].dataPath = files[i].DirectoryName + "/" +files[i].Name;
            // Files with rep or del in their name, such as those renamed after a reprint, get a
            // disabled button.
            if (files[i].Name.Contains("rep") || files[i].Name.Contains("del"))
            {
                reprintObj[a].button.interactable = false;
            }
            else {
                reprintObj[a].button.interactable = true;
            }
            // Turns the file name back into display text: the four-character .pdf ending is
            // dropped, underscores become colons and each ( becomes a run of spaces. A name
            // written by GenerateFile such as N(3_05(100(.pdf shows as N, 3:05 and 100 separated
            // by gaps.
            string val = files[i].Name.Substring(0,files[i].Name.Length-4).Replace("_",":").Replace("(","           ");
            
            reprintObj[a].textName.text =  val;
            a++;
        }
    }

    /// <summary>
    /// Clears the selection before it hides the panel held by wheelrotation.
    /// </summary>
    public void closePrint() {
        CurrentDataPath =null;
        wheelrotation.reprintObj.SetActive(false);
    }

    /// <summary>
    /// The UI object the EventSystem reports as selected must carry a rePrintTwelve component. Its
    /// stored path and its shown text become the current choice.
    /// </summary>
    public void pathSelect() {
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }

    /// <summary>
    /// Sends the picked PDF to the shell Print verb. The slot's button is disabled first, even when
    /// the file turns out to be missing, and it stays disabled until reprint sets it again from the
    /// file name.
    /// </summary>
    public void ReprintButton() {
        reprintT.button.interactable = false;
        if (File.Exists(CurrentDataPath))
        {
            UnityEngine.Debug.Log("file found");
        }
        else
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }

        // A Verb only takes effect with UseShellExecute on. The Print verb asks the program
        // registered for PDFs to print the file.
        ProcessStartInfo info = new ProcessStartInfo
        {
            Verb = "Print",
            FileName = CurrentDataPath,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Normal,
            UseShellExecute = true
        };

        Process p = new Process { StartInfo = info };
        // The handler runs off the main thread when the process exits, after the panel may have
        // been closed or another entry picked, so it renames the path taken here.
        string reprintPath = CurrentDataPath;
        try
        {
            // Exited fires only while EnableRaisingEvents is on. Both are set before Start so a
            // quick exit is not missed.
            p.EnableRaisingEvents = true;
            p.Exited += new System.EventHandler((object sender, System.EventArgs e) =>
            {
                // Strips .pdf and appends a gap plus reprinted. The new name contains rep, so
                // reprint will list the file with a disabled button.
                string val =reprintPath.Substring(0, reprintPath.Length-4);
                File.Move(reprintPath, val+"     reprinted.pdf");
                p.Dispose();
                return;
            });
            p.Start();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e);
        }
    }

    int noOfAns = 90;

    string threeGap = "     ";
    string fourGap = "    ";
    string fiveGap = " ";


    /// <summary>
    /// Writes the receipt PDF and then prints it. The file name joins the ticket number, the draw
    /// time as h_mm and the bet total with ( separators. reprint turns these back into readable
    /// text and changes the underscore back into a colon.
    /// </summary>
    public void GenerateFile()
    {
        path =Application.dataPath  + "/printHistory/horse/" + wheelrotation.ticketNumprint+ "("+wheelrotation.dateValue5.ToString("h_mm")+"("+wheelrotation.betMoneyTarget.ToString()+"(.pdf";
        using (FileStream stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
        {
            // The page is 210 by 800 points with a 1-point margin on every side. All text below is
            // 8-point bold Arial, left aligned.
            Document doc = new Document(new iTextSharp.text.Rectangle(210, 800), 1, 1, 1, 1);
            

            PdfWriter writer = PdfWriter.GetInstance(doc, stream);
            doc.Open();
            doc.NewPage();

            iTextSharp.text.Font myRecFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);

            iTextSharp.text.Paragraph para = new iTextSharp.text.Paragraph(string.Format("                        "+loginID.logedId), myRecFont);
            para = new iTextSharp.text.Paragraph(string.Format("Draw Time :" +wheelrotation.nextDrawText.text+" Date: "+System.DateTime.Today.ToString(), new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Ticket Number  : "+ wheelrotation.ticketNumprint, new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new iTextSharp.text.Paragraph(string.Format("                                    ", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);
            para = new iTextSharp.text.Paragraph(string.Format("                                    ", new object[0]), myRecFont);

            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);


            // The barcode is drawn through the writer's direct content and then added to a
            // paragraph as an image chunk, so it sits in the text flow. It encodes the same ticket
            // number as the text line above it.
            PdfContentByte cb = writer.DirectContent;
            Barcode128 code128 = new Barcode128();
            code128.TextAlignment = Element.ALIGN_LEFT;
            code128.Code = wheelrotation.ticketNumprint;
            code128.StartStopText = false;
            code128.CodeType = Barcode.CODE128;
            code128.Extended = true;

            iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.BLACK, iTextSharp.text.BaseColor.BLACK);
            
            para = new iTextSharp.text.Paragraph();
            para.Add(new Chunk(img, 0, 0));
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("DOP    :   "+System.DateTime.Now.ToString(), new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Retailer ID  : " + loginID.logedId + "    Horse Game", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("Name                     Qty", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            iTextSharp.text.Font bodyFont = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.BLACK);
            // Adds one line for each entry in wheelrotation.all whose Money is above zero, so
            // entries with no stake are left off. Each index 0 to 9 puts its own run of spaces
            // between the name and the amount. An index above 9 falls to default and adds an empty
            // paragraph.
            for (int k = 0; k < wheelrotation.all.Length; k++)
            {

                if (wheelrotation.all[k].Money > 0)
                {
                    para = new Paragraph();

                    switch (k)
                    {
                        case 0:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                     " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 1:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                     " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 2:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                     " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 3:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                     " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 4:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                 " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 5:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                   " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 6:
                            para.Add(new Phrase(wheelrotation.all[k].names + "          " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 7:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                         " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 8:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                      " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        case 9:
                            para.Add(new Phrase(wheelrotation.all[k].names + "                        " + wheelrotation.all[k].Money.ToString(), bodyFont));
                            break;
                        default:
                            break;
                    }
                    para.Alignment = Element.ALIGN_LEFT;
                    doc.Add(para);
                    UnityEngine.Debug.Log("image");
                }
            }

            para = new iTextSharp.text.Paragraph(string.Format("-----------------------------------------------------------", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);


            // The points total is the same betMoneyTarget that appears in the file name.
            para = new iTextSharp.text.Paragraph(string.Format("Points  : "+wheelrotation.betMoneyTarget.ToString(), new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            para = new iTextSharp.text.Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY.", new object[0]), myRecFont);
            para.Alignment = Element.ALIGN_LEFT;
            doc.Add(para);

            //Close your PDF
            doc.Close();

            writer.Close();
        }
        // Runs after the using block has closed the stream, so the file is complete before the
        // print request reads it.
        PrintFiles();
    }

    /// <summary>
    /// Prints the file at path through the shell Print verb without waiting for it to finish. The
    /// Process is disposed when the method returns, and a failure to start is only logged.
    /// </summary>
    void PrintFiles()
    {
        UnityEngine.Debug.Log(path);

        if (path == null)
        {
            return;

        }

        if (File.Exists(path))
        {
            UnityEngine.Debug.Log("file found");
        }
        else
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }

            ProcessStartInfo info = new ProcessStartInfo
        {
            Verb = "Print",
            FileName = path,
            CreateNoWindow = true,
            WindowStyle = ProcessWindowStyle.Normal,
            UseShellExecute = true
        };

        using Process p = new Process { StartInfo = info };
        try
        {
            p.Start();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e);
        }
    }

    /// <summary>
    /// Hands the picked path to Application.OpenURL. With nothing picked it returns at once.
    /// </summary>
    public void ViewFile() {
        if (CurrentDataPath == null)
        {
            return;
        }
        else {
            UnityEngine.Application.OpenURL(CurrentDataPath);
        }
    }
}
