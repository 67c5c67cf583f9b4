/*
 * Writes, prints and reprints ticket slips as PDF files in the printHistory/footBall folder.
 * GenerateFile builds a narrow iTextSharp page from wheelrotation's ticket data, with a table of
 * staked spots and a Code 128 barcode. PrintFiles then sends the page to the shell's Print verb.
 * reprint trims the folder to ten PDFs and fills the reprint list. pathSelect records the clicked
 * entry, and ReprintButton and ViewFile act on that CurrentDataPath. The file name holds ticket
 * number, draw time and points separated by '(' and doubles as the list label.
 */
using UnityEngine;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Diagnostics;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using Font = iTextSharp.text.Font;

public class print3 : MonoBehaviour
{
    public string path;
    public mainLogicATwo3 wheelrotation;
    public rePrintTwelve[] reprintObj;
    public long codeDemo;
    private int noOfAns = 90;
    private string columns;
    /// <summary>
    /// threeGap separates a spot's name from its stake in each table cell.
    /// </summary>
    private string threeGap = "     ";
    private string fourGap = "    ";
    private string fiveGap = " ";
    public string CurrentDataPath;
    private string fileName;
    public rePrintTwelve reprintT;
    public void reprint()
    {
        // The folder must exist, or GetFiles throws.
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/printHistory/footBall/");
        int number = 0;
        int fileCount = 0;
        List<FileInfo> fileList = new List<FileInfo>();
        // number ends as the count beyond ten. With 13 PDFs it is 3, so the first three in
        // GetFiles order are deleted and ten remain.
        foreach (var file in dir.GetFiles("*.pdf"))
        {
            fileList.Add(file);
            if (fileCount > 9)
            {
                number++;

            }
            fileCount++;
        }
        if (number > 0)
        {
            for (int i = 0; i < number; i++)
            {
                fileList[i].Delete();
            }
        }
        
        // Listing again after the deletions gives only the survivors. The capacity of 8 is just a
        // starting size.
        List<FileInfo> files = new List<FileInfo>(8);
        foreach (var file in dir.GetFiles("*.pdf"))
        {
            files.Add(file);
        }
        number = 0;
        // Entries are filled from the last file listed back to the first. reprintObj needs an
        // entry for each remaining file.
        for (int i = (files.Count - 1); i >= 0; i--)
        {
            Debug.Log(i);
            
                reprintObj[number].dataPath = files[i].DirectoryName + "/" + files[i].Name;
                // A name containing "rep", as every renamed reprint does, or "del" disables the
                // entry's button.
                if (files[i].Name.Contains("rep")|| files[i].Name.Contains("del"))
                {
                    reprintObj[number].button.interactable = false;
                }
                else
                {
                    reprintObj[number].button.interactable = true;
                }
                // The label drops ".pdf", turns '_' back into ':', and widens each '(' to spaces.
                // So "1234(10_30(50(.pdf" shows 1234, 10:30 and 50 spaced apart.
                string uniqueID = files[i].Name.Substring(0, files[i].Name.Length - 4).Replace("_", ":").Replace("(", "                ");
                reprintObj[number].textName.text = uniqueID;
                number++;

            

        }
    }
    public void closePrint()
    {
        // Clearing the path makes ViewFile do nothing until another entry is picked.
        CurrentDataPath = null;
        wheelrotation.reprintObj.SetActive(false);

    }
    public void pathSelect()
    {
        // Reads the clicked entry from the EventSystem, so this must run from that entry's own
        // click.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }

    public void ReprintButton()
    {
        // The button is disabled before the existence check. The label gains "(reprinted)" only
        // when the file is found.
        reprintT.button.interactable = false;
        if (System.IO.File.Exists(CurrentDataPath))
        {
            Debug.Log("file found");
            reprintT.textName.text = reprintT.textName.text + "(reprinted)";

            Debug.Log(reprintT.textName.text);
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            // The delete button is disabled once a reprint is under way.
            wheelrotation.deleteButton.interactable = false;
            Process print = new Process();

            // The shell's registered PDF handler does the printing, so the machine needs one.
            // Failures land in the catch and are logged.
            print.StartInfo = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = CurrentDataPath,
                Verb = "Print",
            };

            print.EnableRaisingEvents = true;
            // Renaming on exit gives the file the "reprinted" suffix that reprint() uses to
            // disable it. The handler runs on a worker thread when the process exits, so it
            // renames the path taken here, as printing started, and is attached before Start so
            // a quick exit is not missed.
            string reprintPath = CurrentDataPath;
            print.Exited += (sender, e) =>
            {
                // Example: "a(b(.pdf" becomes "a(b(     reprinted.pdf".
                string PDFPath = reprintPath.Substring(0, reprintPath.Length - 4);
                File.Move(reprintPath, PDFPath + "     reprinted.pdf");
                print.Dispose();
            };
            print.Start();
            

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void GenerateFile(string drawTime, DateTime drawDate)
    {
        string afterpath = drawTime.Replace(":", "_");
        // Each part is followed by '('. Ticket 1234, draw "10:30" and 50 points give a name ending
        // "1234(10_30(50(.pdf".
        path = Application.dataPath + "/printHistory/footBall/" + wheelrotation.ticketNumprint + "(" + afterpath + "(" + wheelrotation.betMoneyTarget.ToString() + "(" + ".pdf";
        // The using block closes the stream before PrintFiles runs, so the print handler opens a
        // finished file.
        using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
        {
            // The page is 210 by 800 points with 1-point margins, a narrow slip.
            Document doc = new Document(new iTextSharp.text.Rectangle(210, 800), 1f, 1f, 1f, 1f);

            PdfWriter pw = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.NewPage();
            
            Font arialFont = FontFactory.GetFont("Arial", 8, Font.BOLD, BaseColor.BLACK);
            // string.Format with no arguments returns the text unchanged, as long as it holds no
            // braces.
            Paragraph p = new Paragraph(string.Format("                        " + loginID.logedId, new object[0]), arialFont);
            Paragraph b;

            p.Alignment = Element.ALIGN_LEFT;

            // drawTime must be parseable by DateTime.Parse, otherwise this throws while the file is
            // still open. The "hh" format is a 12-hour clock with no AM/PM marker.
            b = new Paragraph(string.Format("   Draw Time :"  + DateTime.Parse(drawTime).ToString("hh:mm")+" Date: " + drawDate.ToShortDateString(), new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            
            b = new Paragraph(string.Format("   Ticket Number  : 15F" + wheelrotation.ticketNumprint, new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            // Pairs the current clock time with drawDate.
            b = new Paragraph(string.Format("   DOP    :   " + System.DateTime.Now.ToString("h:mm")+" " + drawDate.ToShortDateString(), new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);

            b = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "    Football Game", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            b = new Paragraph(string.Format("   -------------------------------------------------------", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            b = new Paragraph(string.Format("   Num   Qty     Num  Qty     Num  Qty", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            b = new Paragraph(string.Format("   -------------------------------------------------------", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);



            // Cells fill left to right in rows of three. Each spot with Money above 0 becomes one
            // "name     stake" cell.
            PdfPTable pdfTable = new PdfPTable(3);
            pdfTable.DefaultCell.Border = 0;
            pdfTable.WidthPercentage = 65;


            Font cellFont = FontFactory.GetFont("Arial", 7, Font.BOLD, BaseColor.BLACK);
            foreach (var x in wheelrotation.all)
            {
                if (x.Money > 0)
                {

                    columns = x.name + threeGap + x.Money.ToString();
                    
                    pdfTable.AddCell(new PdfPCell(new Phrase(columns, cellFont)));
                }
            }
            // iTextSharp leaves out an incomplete last row, and these two blanks push every spot
            // cell into full rows. With 7 spots, 9 cells make three rows; with 8 spots, only the
            // lone tenth blank is dropped.
            for (int i = 0; i < 2; i++)
            {
                
                pdfTable.AddCell(new PdfPCell(new Phrase(" ", cellFont)));
                
            }

            Paragraph paragraph = new Paragraph();
            paragraph.IndentationLeft = 7f;
            pdfTable.HorizontalAlignment = Element.ALIGN_LEFT;
            paragraph.Add(pdfTable);

            paragraph.Alignment = Element.ALIGN_LEFT;

            doc.Add(paragraph);
            b = new Paragraph(string.Format("   -----------------------------------------------------------", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            b = new Paragraph(string.Format("   Points  : " + wheelrotation.betMoneyTarget.ToString(), new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            b = new Paragraph(string.Format("                                    ", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);

            b = new Paragraph(string.Format("                                    ", new object[0]), arialFont);
            b.Alignment = Element.ALIGN_LEFT;
            doc.Add(b);
            PdfContentByte cb = pw.DirectContent;



            // The barcode encodes the same "15F" prefix and ticket number as the printed line,
            // drawn and labelled in black.
            Barcode128 code128 = new Barcode128();

            //customize your barcode
            code128.TextAlignment = Element.ALIGN_LEFT;
            code128.Code = "15F" + wheelrotation.ticketNumprint;
            code128.StartStopText = false;
            code128.CodeType = Barcode128.CODE128;
            code128.Extended = true;

            iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, BaseColor.BLACK, BaseColor.BLACK);



            

            p = new Paragraph("       ");
            // Wrapping the image in a Chunk keeps it inline after the leading spaces, so it is
            // indented like the text.
            p.Add(new iTextSharp.text.Chunk(img, 0, 0));
            p.Alignment = Element.ALIGN_LEFT;
            doc.Add(p);

            p = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY.", new object[0]), arialFont);

            p.Alignment = Element.ALIGN_LEFT;
            doc.Add(p);



            // Closing the document finishes the PDF before the writer is closed.
            doc.Close();
            pw.Close();
        }

        PrintFiles();
    }
    private void PrintFiles()
    {

        Debug.Log(path);
        // path stays null until GenerateFile has run once.
        if (path == null)
        {
            return;
        }
        if (System.IO.File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        // Disposing the Process object at the end of the block does not stop the print job the
        // shell has started.
        try
        {
            using Process print = new Process();

            print.StartInfo = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = path,
                Verb = "Print",
            };
            
            print.Start();
            

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void ViewFile()
    {
        // Nothing opens until pathSelect has set a path, or after closePrint has cleared it.
        if (!string.IsNullOrEmpty(CurrentDataPath))
        {
            Application.OpenURL(CurrentDataPath);
        }

    }
}
