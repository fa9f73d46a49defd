/*
 * Writes a wheel game bet ticket as a PDF under printHistory/wheel and sends it to the operating
 * system's print verb. The file name packs ticket number, draw time and bet total between "("
 * separators, which reprint turns back into a readable label. reprint trims the folder to eight
 * PDFs and lists them in the reprint slots, newest name first. pathSelect records the clicked
 * slot, and ReprintButton or ViewFile then act on that path. A reprinted file is renamed to end in
 * "reprinted", so its slot stays disabled afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine;
using TMPro;
using System;
using System.IO;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;
using System.Diagnostics;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;

public class printWheel1: MonoBehaviour
{
    /// <summary>
    /// Full path of the last PDF written by GenerateFile; PrintFiles prints this path.
    /// </summary>
    public string path;
    public mainLogicATwoWheel1 wheelrotation;
    public long codeDemo;
    private string columns;
    /// <summary>
    /// Set by pathSelect and cleared by closePrint; ReprintButton and ViewFile act on it.
    /// </summary>
    public string CurrentDataPath;
    /// <summary>
    /// Filled from index 0 upward, one slot per remaining PDF, so it needs at least as many entries
    /// as files are left (up to eight).
    /// </summary>
    public rePrintTwelve[] reprintObj;
    private string fileName;
    rePrintTwelve reprintT;
    // Start is called before the first frame update
    void Start(){}
    public void reprint()
    {
        DirectoryInfo dir = new DirectoryInfo(Application.dataPath + "/printHistory/wheel/");
        int count = 0;
        int count5 = 0;
        List<FileInfo> printhistoryFiles = new List<FileInfo>();
        // Files are taken in ordinal name order; count goes up for each file after the eighth.
        // With 11 files, count5 reaches 8, 9 and 10 past the threshold, so count is 3 and the
        // first three names are deleted, leaving eight.
        foreach (var fl in dir.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal))
        {
            printhistoryFiles.Add(fl);
            if (count5 > 7)
            {
                count++;
            }
            count5++;
        }
        if(count > 0)
        {
            for (int y = 0; y < count; y++)
            {
                printhistoryFiles[y].Delete();
            }
        }
        // The folder is listed again so the list reflects the deletions above.
        List<FileInfo> printhistoryFilesLeft = new List<FileInfo>(8);
        foreach (var fl in dir.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal))
        {
            printhistoryFilesLeft.Add(fl);
        }
        count = 0;
        // Walks backwards, so the last name in ordinal order lands in slot 0.
        for (int f = printhistoryFilesLeft.Count - 1; f >= 0; f--)
        {
            
            Debug.Log(f);
            reprintObj[count].dataPath = printhistoryFilesLeft[f].DirectoryName + "/" + printhistoryFilesLeft[f].Name;
            // Names holding "rep" or "del" get a disabled button; the "  reprinted.pdf" suffix
            // added after a reprint contains "rep", so a ticket can be reprinted only once.
            if (printhistoryFilesLeft[f].Name.Contains("rep") || printhistoryFilesLeft[f].Name.Contains("del"))
            {
                reprintObj[count].button.interactable = false;
            }
            else
            {
                reprintObj[count].button.interactable = true;
            }
            // Drops the four-character ".pdf", turns the h_mm underscore into a colon and each "("
            // into a run of spaces. Example: "123(3_05(50(.pdf" becomes "123", the gap, "3:05",
            // the gap, "50", the gap.
            string displayName = printhistoryFilesLeft[f].Name.Substring(0, printhistoryFilesLeft[f].Name.Length - 4).Replace("_", ":").Replace("(", "           ");
            reprintObj[count].textName.text = displayName;
            count++;
        }
    }
    public void closePrint()
    {
        // Cleared so ViewFile and ReprintButton do nothing with a stale path once the panel
        // closes.
        CurrentDataPath = null;
        wheelrotation.reprintObj.SetActive(false);
    }
    public void pathSelect()
    {
        // Must be called from a slot button click: the selected object has to carry rePrintTwelve,
        // otherwise the next line throws.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }
    public void ReprintButton()
    {
        // The button is disabled before the existence check, so it also stays disabled when the
        // file is missing.
        reprintT.button.interactable = false;
        if (File.Exists(CurrentDataPath))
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
            Process process = new Process();
            // With UseShellExecute and the "Print" verb, the file goes to whatever print handler
            // the system has registered for PDFs.
            process.StartInfo = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = CurrentDataPath,
                Verb = "Print",
            };
            // Copied so the rename uses the printed file even if pathSelect or closePrint changes
            // CurrentDataPath before the print process exits.
            string printedPath = CurrentDataPath;
            process.EnableRaisingEvents = true;
            // Exited runs on a worker thread once the print handler ends. It removes ".pdf" and
            // appends "  reprinted.pdf", so "123(3_05(50(.pdf" becomes "123(3_05(50(
            // reprinted.pdf".
            process.Exited += (sender, e) =>
            {
                string copyName = printedPath.Substring(0, printedPath.Length - 4);
                File.Move(printedPath, copyName + "  reprinted.pdf");
                process.Dispose();
            };
            process.Start();
        }
        catch (Exception ex)
        {
            // If starting the print fails, for example when no print handler exists, the button is
            // enabled again so the user can retry.
            Debug.Log(ex);
            reprintT.button.interactable = true;
        }
    }
    private int noOfAns = 90;
    string threeGap = "     ";
    string fourGap = "    ";
    string fiveGap = " ";
    public void GenerateFile()
    {
        // Name pattern ticket(h_mm(total(.pdf; ticket 123 at 3:05 with 50 points gives
        // "123(3_05(50(.pdf". FileMode.Create overwrites a file with the same name.
        path = Application.dataPath + "/printHistory/wheel/" + wheelrotation.ticketNumprint + "(" +
                wheelrotation.dateValue5.ToString("h_mm") + "(" + wheelrotation.betMoneyTarget.ToString() + "(.pdf";
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            // Create an instance of the document class which represents the PDF document itself.
            Document document = new Document(new Rectangle(210, 800), 1, 1, 1, 1);
            // Create an instance to the PDF file by creating an instance of the PDF
            // Writer class, using the document and the filestrem in the constructor.
            PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(document, fs);
            // Content can only be added after Open; the page is 210 by 800 points with 1-point
            // margins.
            document.Open();
            document.NewPage();
            iTextSharp.text.Font _standardFont = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);
            // The format string has no placeholders, so the extra "0" and "" arguments are
            // ignored; the same holds for every paragraph below.
            Paragraph para = new Paragraph(string.Format("Draw Time :" + wheelrotation.nextDrawText.text + "        Date: " + DateTime.Today.Date, "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("Ticket Number  : " + wheelrotation.ticketNumprint, "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            // Two blank paragraphs add vertical space above the barcode.
            para = new Paragraph(string.Format("                                    ", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("                                    ", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            PdfContentByte cb = writer.DirectContent;

            Barcode128 code128 = new Barcode128();
            code128.TextAlignment = Element.ALIGN_LEFT;
            // The barcode encodes the ticket number, with bars and text both in black.
            code128.Code = wheelrotation.ticketNumprint;
            code128.StartStopText = false;
            code128.CodeType = Barcode.EAN13;
            code128.Extended = true;
            iTextSharp.text.Image barcodeImage = code128.CreateImageWithBarcode
                (cb, BaseColor.Black, BaseColor.Black);
            para = new Paragraph();
            // Wrapping the image in a Chunk at offset 0,0 places it inline within the paragraph
            // flow.
            para.Add(new Chunk(barcodeImage, 0, 0));
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);

            para = new Paragraph(string.Format("DOP    :   " + DateTime.Now, "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("Retailer ID  : " + loginID.logedId + "    Wheel Game", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);

            para = new Paragraph(string.Format("-----------------------------------------------------------","0",""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("Num       Qty         Num      Qty", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("-----------------------------------------------------------", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            // Keeps only positions with a positive Money, in their order in wheelrotation.all.
            List<buttonHoldATwoWheel1> finalBet = new List<buttonHoldATwoWheel1>();
            for (int i = 0; i < wheelrotation.all.Length; i++)
            {
                if(wheelrotation.all[i].Money > 0)
                {
                    finalBet.Add(wheelrotation.all[i]);
                }
            }
            iTextSharp.text.Font finalFont = iTextSharp.text.FontFactory.GetFont("Arial", 9, iTextSharp.text.Font.BOLD, BaseColor.Black);
            // Prints two bets per row, so i steps by 2 and an odd count leaves the last bet alone
            // on a row. The padding depends on the first bet's Money band (1000+, 100+, 10+, below
            // 10) and on whether its name is one character. Example: "7" at 250 followed by "12"
            // at 5 takes the 100+ branch with a one-character name.
            for (int i = 0; i < finalBet.Count; i += 2)
            {
                Debug.Log("why???");
                para = new Paragraph();
                if (finalBet[i].Money >= 1000)
                {
                    Debug.Log("whta?");
                    if(i + 1 < finalBet.Count)
                    {
                        if (finalBet[i].names.Length < 2)
                        {
                            columns = "  " + finalBet[i].names + "        "
                                             + finalBet[i].Money.ToString() + "        " + finalBet[i + 1].names + "          " + finalBet[i + 1].Money.ToString();
                        }
                        else
                        {
                            columns = finalBet[i].names + "         "
                                            + finalBet[i].Money.ToString() + "        " + finalBet[i + 1].names + "          " + finalBet[i + 1].Money.ToString();
                        }
                    }
                    else
                    {
                        columns = " " + finalBet[i].names + "          "
                                            + finalBet[i].Money.ToString();
                    }
                }
                else if (finalBet[i].Money >= 100)
                {
                    if (i + 1 < finalBet.Count)
                    {
                        if (finalBet[i].names.Length < 2)
                        {
                            columns = "  " + finalBet[i].names + "         "
                                             + finalBet[i].Money.ToString() + "          " + finalBet[i + 1].names + "        " + finalBet[i + 1].Money.ToString();
                        }
                        else
                        {
                            columns = finalBet[i].names + "          "
                                             + finalBet[i].Money.ToString() + "       " + finalBet[i + 1].names + "        " + finalBet[i + 1].Money.ToString();
                        }
                    }
                    else
                    {
                        columns = " " + finalBet[i].names + "          "
                                            + finalBet[i].Money.ToString();
                    }
                }
                else if (finalBet[i].Money >= 10)
                {
                    if (i + 1 < finalBet.Count)
                    {
                        if (finalBet[i].names.Length < 2)
                        {
                            columns = "  " + finalBet[i].names + "        "
                                             + finalBet[i].Money.ToString() + "            " + finalBet[i + 1].names + "          " + finalBet[i + 1].Money.ToString();
                        }
                        else
                        {
                            columns = finalBet[i].names + "          "
                                            + finalBet[i].Money.ToString() + "           " + finalBet[i + 1].names + "          " + finalBet[i + 1].Money.ToString();
                        }
                    }
                    else
                    {
                        columns = "  " + finalBet[i].names + "         "
                                            + finalBet[i].Money.ToString();
                    }
                }
                else
                {
                    if (i + 1 < finalBet.Count)
                    {
                        if (finalBet[i].names.Length < 2)
                        {
                            columns = "  " + finalBet[i].names + "         "
                                             + finalBet[i].Money.ToString() + "             " + finalBet[i + 1].names + "         " + finalBet[i + 1].Money.ToString();
                        }
                        else
                        {
                            columns = finalBet[i].names + "         "
                                            + finalBet[i].Money.ToString() + "            " + finalBet[i + 1].names + "        " + finalBet[i + 1].Money.ToString();
                        }
                    }
                    else
                    {
                        columns = " " + finalBet[i].names + "          "
                                            + finalBet[i].Money.ToString();
                    }
                    
                }
                // Bet rows use a 9-point bold font, one point larger than the header lines.
                para.Add(new Phrase(columns, finalFont));
                para.Alignment = Element.ALIGN_LEFT;
                document.Add(para);

                Debug.Log("image");
                
            }
            para = new Paragraph(string.Format("-----------------------------------------------------------", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("Points  : " + wheelrotation.betMoneyTarget.ToString(), "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);
            para = new Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY.", "0", ""), _standardFont);
            para.Alignment = Element.ALIGN_LEFT;
            document.Add(para);

            // Close the document
            document.Close();
            writer.Close();
        }
        // Runs after the using block has closed the stream, so the file is complete before it is
        // printed.
        PrintFiles();
    }
    /// <summary>
    /// Prints the newly generated ticket with the same print verb as ReprintButton, but does not
    /// rename the file.
    /// </summary>
    void PrintFiles()
    {
        Debug.Log(path);
        // path stays null until GenerateFile has run.
        if(path == null)
        { return; }
        if (File.Exists(path))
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
            using Process process = new Process();
            process.StartInfo = new ProcessStartInfo()
            {
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Normal,
                UseShellExecute = true,
                FileName = path,
                Verb = "Print",
            };
            process.Start();
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }
    public void ViewFile()
    {
        if(CurrentDataPath != null)
        {
            // Passing a local file path opens the PDF in the system's default viewer.
            Application.OpenURL(CurrentDataPath);
        }
        
    }
}
