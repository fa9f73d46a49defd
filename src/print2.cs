/*
 * Writes each horse-game bet as a small PDF ticket in printHistory/horse under the game data
 * folder, sends it to the printer, and lets the user reprint or view recent tickets. GenerateFile
 * reads the ticket number, draw time, stake and per-entry amounts from wheelrotation, writes the
 * PDF, then calls PrintFiles. reprint trims the folder and fills the rePrintTwelve slots.
 * pathSelect records the clicked slot in reprintT and CurrentDataPath; ReprintButton and ViewFile
 * then use them, and closePrint clears the path. The file name carries the ticket data that
 * reprint shows, and a reprinted file gets a suffix that locks its slot.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;


public class print2 : MonoBehaviour
{
    /// <summary>
    /// Full path of the last ticket written by GenerateFile; PrintFiles prints whatever it holds.
    /// </summary>
    public string path;
    public mainLogicATwo2 wheelrotation;
    public long codeDemo;
    int noOfAns = 90;
    string threeGap = "     ";
    string fourGap = "    ";
    string fiveGap = " ";
    /// <summary>
    /// Set by pathSelect and cleared by closePrint; null means no slot is chosen, which makes
    /// ViewFile do nothing.
    /// </summary>
    public string CurrentDataPath;
    /// <summary>
    /// Filled by reprint, one slot per remaining file, so it needs at least as many entries as
    /// files left after trimming (up to eight).
    /// </summary>
    public rePrintTwelve[] reprintObj;
    string fileName;
    /// <summary>
    /// Slot chosen in pathSelect, whose button ReprintButton disables and may enable again.
    /// </summary>
    rePrintTwelve reprintT;
    void Start()
    {
    }
    /// <summary>
    /// Keeps at most eight PDFs in the folder, then fills one reprint slot per file, newest-sorted
    /// name last so it lands in slot zero. With ten files, the first two by name (the oldest tickets)
    /// are deleted.
    /// </summary>
    public void reprint()
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(Application.dataPath + "/printHistory/horse/");
        int f = 0;
        int num = 0;
        List<FileInfo> list = new List<FileInfo>();
        // Ordinal order compares names character by character without culture rules, so the ticket
        // number at the start of each name decides the order.
        FileInfo[] files = directoryInfo.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal).ToArray();
        foreach (FileInfo fileInfo in files)
        {
            list.Add(fileInfo);
            // Counts every file beyond the eighth, so f ends as the file count minus eight, or
            // zero.
            if (num > 7)
            {
                f++;
            }
            num++;
        }
        if (f > 0)
        {
            for (int j = 0; j < f; j++)
            {
                // Deletes from the front of the name order: the oldest tickets.
                list[j].Delete();
            }
        }
        List<FileInfo> filesLeft = new List<FileInfo>(8);
        // Lists the folder again after deleting, so only surviving files reach the slots.
        FileInfo[] files2 = directoryInfo.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal).ToArray();
        foreach (FileInfo item in files2)
        {
            filesLeft.Add(item);
        }
        f = 0;
        // Walks from the last name down, so slot f takes file Count-1-f; slots past the file count
        // are not touched and keep their earlier contents.
        for (int i = filesLeft.Count - 1; i >= 0; i--)
        {
            Debug.Log(i);
            reprintObj[f].dataPath = filesLeft[i].DirectoryName + "/" + filesLeft[i].Name;
            // Files whose name contains "rep" (the reprint suffix) or "del" get a locked button,
            // so only tickets not yet reprinted can be sent again.
            if (filesLeft[i].Name.Contains("rep") || filesLeft[i].Name.Contains("del"))
            {
                reprintObj[f].button.interactable = false;
            }
            else
            {
                reprintObj[f].button.interactable = true;
            }
            // Turns the stored name back into display text: for 123(3_45(100(.pdf the last four
            // characters are cut, "_" becomes ":" and each "(" becomes a run of spaces, leaving
            // 123, 3:45 and 100 spaced apart.
            string displayName = filesLeft[i].Name.Substring(0, filesLeft[i].Name.Length - 4);
            displayName = displayName.Replace("_", ":");
            displayName = displayName.Replace("(", "           ");
            reprintObj[f].textName.text = displayName;
            f++;
        }
    }
    public void closePrint()
    {
        CurrentDataPath = null;
        // Hides the reprint panel held by wheelrotation; a later ViewFile does nothing until
        // another slot is picked.
        wheelrotation.reprintObj.SetActive(false);
    }
    public void pathSelect()
    {
        // Reads the slot from the UI object currently selected in the EventSystem, so it has to
        // run from that slot's button click; the slot's label is kept as fileName.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }
    public void ReprintButton()
    {
        // Disables the chosen slot at once so one ticket cannot be sent to the printer twice; a
        // print that cannot start opens it again.
        reprintT.button.interactable = false;
        // pathSelect must have run first, since the line above uses reprintT. A missing file, or a
        // path already cleared by closePrint, returns here and the slot stays disabled.
        if (System.IO.File.Exists(CurrentDataPath))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            // With shell execution and the Print verb, the operating system prints the PDF through
            // the program registered for that file type.
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.FileName = CurrentDataPath;
            process.StartInfo.Verb = "Print";
            string printedPath = CurrentDataPath;
            // Without EnableRaisingEvents the Exited handler below would never be raised, so the
            // rename would not happen.
            process.EnableRaisingEvents = true;
            // Runs after the print process exits and appends "reprinted" to the name, which later
            // makes reprint() disable that slot. It renames the file chosen when the print started,
            // even if closePrint() or another slot has changed CurrentDataPath since.
            process.Exited += (sender, e) =>
            {
                // Cuts ".pdf", so 123(3_45(100(.pdf becomes 123(3_45(100(     reprinted.pdf, a
                // name that contains "rep".
                string s = printedPath.Substring(0, printedPath.Length - 4);
                System.IO.File.Move(printedPath, s + "     reprinted.pdf");
                // The process is disposed here rather than by a using block, because it has to
                // live until this event is raised.
                process.Dispose();
            };
            process.Start();
        }
        catch (Exception e)
        {
            Debug.Log(e);
            reprintT.button.interactable = true;
        }
    }
    public void GenerateFile()
    {
        // Fields are joined with "(" and the time uses "_" in place of ":", which Windows file
        // names do not allow; reprint turns both back for display. FileMode.Create below replaces
        // any file that already has this name.
        path = Application.dataPath + "/printHistory/horse/" + wheelrotation.ticketNumprint + "(" + wheelrotation.dateValue5.ToString("h_mm") + "(" + wheelrotation.betMoneyTarget.ToString() + "(" + ".pdf";
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            // A page 210 by 800 points with a 1-point margin on each side.
            Document doc = new Document(new iTextSharp.text.Rectangle(210f, 800f), 1f, 1f, 1f, 1f);
            PdfWriter writer = PdfWriter.GetInstance(doc, fs);
            doc.Open();
            doc.NewPage();
            iTextSharp.text.Font font1 = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
            Paragraph p1;
            p1 = new Paragraph(string.Format("                        " + loginID.logedId), font1);
            p1 = new Paragraph(string.Format("Draw Time :" + wheelrotation.nextDrawText.text + "        Date: " + DateTime.Today.Date.ToString()), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("Ticket Number  : " + wheelrotation.ticketNumprint), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("                                    "), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);

            p1 = new Paragraph(string.Format("                                    "), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            // The writer's direct canvas, which the barcode image is rendered from.
            PdfContentByte cb = writer.DirectContent;

            // Encodes the ticket number as a barcode image, placed in its own paragraph below the
            // header lines.
            Barcode128 _code128Barcode = new Barcode128()
            {
                TextAlignment = Element.ALIGN_LEFT,
                Code = wheelrotation.ticketNumprint,
                StartStopText = false,
                CodeType = Barcode.EAN13,
                Extended = true
            };
            iTextSharp.text.Image _code128Image = _code128Barcode.CreateImageWithBarcode(cb, BaseColor.Black, BaseColor.Black);
            p1 = new Paragraph();
            p1.Add(new Chunk(_code128Image, 0, 0));
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("DOP    :   " + DateTime.Now.ToString()), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("Retailer ID  : " + loginID.logedId + "    Horse Game"), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);

            p1 = new Paragraph(string.Format("--------------------------------------------------------"), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("Name                     Qty"), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            p1 = new Paragraph(string.Format("--------------------------------------------------------"), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            iTextSharp.text.Font font = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);

            // Only entries with a positive Money value get a line, name then amount under the
            // Name/Qty header, with a gap length set per index; an index of ten or more falls to
            // default and adds an empty paragraph.
            for (int i = 0; i < wheelrotation.all.Length; i++)
            {
                if (wheelrotation.all[i].Money > 0)
                {
                    p1 = new Paragraph();
                    switch (i)
                    {
                        case 0:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 1:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 2:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 3:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 4:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                 " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 5:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                   " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 6:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "          " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 7:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                         " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 8:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                      " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        case 9:
                            p1.Add(new Phrase(wheelrotation.all[i].names + "                        " + wheelrotation.all[i].Money.ToString(), font));
                            break;
                        default:
                            break;
                    }
                    p1.Alignment = Element.ALIGN_LEFT;
                    doc.Add(p1);
                    Debug.Log("image");
                }
            }

            p1 = new Paragraph(string.Format("-----------------------------------------------------------"), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            // The total is betMoneyTarget, the same value written into the file name.
            p1 = new Paragraph(string.Format("Points  : " + wheelrotation.betMoneyTarget.ToString()), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);

            p1 = new Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY."), font1);
            p1.Alignment = Element.ALIGN_LEFT;
            doc.Add(p1);
            // The document is closed inside the using block, before PrintFiles runs, so the
            // printer is handed a finished file.
            doc.Close();
            writer.Close();
        }
        PrintFiles();
    }
    private void PrintFiles()
    {
        Debug.Log(path);
        if (path == null) return;
        if (System.IO.File.Exists(path))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        try
        {
            using System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            process.StartInfo.UseShellExecute = true;
            process.StartInfo.FileName = path;
            process.StartInfo.Verb = "Print";
            // Start returns without waiting for the print; the using declaration then disposes the
            // Process object, and unlike ReprintButton no rename follows.
            process.Start();

        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void ViewFile()
    {
        if (CurrentDataPath != null)
        {
            // Application.OpenURL passes the local path to the operating system, which opens it in
            // the default viewer for PDFs.
            Application.OpenURL(CurrentDataPath);
        }
    }
}
