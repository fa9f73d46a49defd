/*
 * Builds, prints and keeps a history of PDF receipts in printHistory/sorat under
 * Application.dataPath. GenerateFile writes a receipt from the wheelrotation state, naming it from
 * the transaction, draw time and bet, and PrintFiles sends it to the shell print verb. reprint
 * trims the folder to eight files and fills the reprintObj slots. pathSelect records the slot the
 * user picked, so it must run before ReprintButton prints that file again and renames it as
 * reprinted, or ViewFile opens it. closePrint clears the selection and hides the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;
using System;
using UnityEngine.Networking;
using System.Diagnostics;
using System.Linq;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

public class printSorat : MonoBehaviour
{

    /// <summary>
    /// Full path of the latest receipt written by GenerateFile, which PrintFiles reads.
    /// </summary>
    public string path;
     public wheelRotation  wheelrotation;


    public long codeDemo;

    int noOfAns;

  
    public string CurrentDataPath;
    /// <summary>
    /// Filled by reprint with the greatest name first, so it must have as many entries as files
    /// kept, up to eight.
    /// </summary>
    public rePrintTwelve[] reprintObj;

    private string fileName;

    /// <summary>
    /// Set by pathSelect and used by ReprintButton.
    /// </summary>
    private rePrintTwelve reprintT;

  
    public void reprint()
    {
        DirectoryInfo dinfo = new DirectoryInfo(Application.dataPath + "/printHistory/sorat/");
        int n1 = 0;
        int count = 0;
        List<FileInfo> printhistoryFiles = new List<FileInfo>();
        // Files are ordered by ordinal name comparison. count starts at 0, so n1 ends as the
        // number of files beyond eight: with 11 files, n1 is 3.
        foreach (FileInfo file in dinfo.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal))

        {
            printhistoryFiles.Add(file);
            
             if (count > 7)
            {
                n1++;
            
            }

            count++;
        }

        if (n1 > 0)
        {
            // Deletes the first n1 files in that order, leaving the eight with the greatest names.
            for (int i = 0; i < n1; i++)
            {

                printhistoryFiles[i].Delete();

            }
        }

        List<FileInfo> printhistoryFilesLeft = new List<FileInfo>(8);
       
        // The folder is listed again so deleted files are not shown.
        foreach (FileInfo file in dinfo.GetFiles("*.pdf").OrderBy(f => f.Name, StringComparer.Ordinal))

        {
            printhistoryFilesLeft.Add(file);
        }

        n1 = 0;

        // Walks from the last name back, so slot 0 gets the greatest name.
        for (int i = printhistoryFilesLeft.Count - 1; i >= 0; i--)
        {
            Debug.Log(i);
            reprintObj[n1].dataPath = printhistoryFilesLeft[i].DirectoryName + "/" + printhistoryFilesLeft[i].Name;


                // ReprintButton's rename adds "reprinted", so a file printed again shows a
                // disabled button on the next listing.
                if (printhistoryFilesLeft[i].Name.Contains("rep") == true || printhistoryFilesLeft[i].Name.Contains("del") == true)
                {
                    reprintObj[n1].button.interactable = false;
                }
                else
                {
                    reprintObj[n1].button.interactable = true;
                }

                // Strips the four-character ".pdf" and undoes GenerateFile's naming: "_" in the
                // h_mm time becomes ":" (3_45 shows as 3:45) and each "(" separator becomes
                // spaces.
                string s = printhistoryFilesLeft[i].Name.Substring(0, printhistoryFilesLeft[i].Name.Length - 4).Replace("_", ":").Replace("(","             ");
                reprintObj[n1].textName.text = s;
                n1++;

        }
    }

    public void closePrint()
    {
        // With the path cleared, ViewFile does nothing until another slot is picked.
        CurrentDataPath = null;

        wheelrotation.reprintObj.SetActive(false);
    }

    public void pathSelect()
    {

        // Reads the rePrintTwelve on the object the EventSystem has selected, so it works when
        // called from that slot's button click.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();

        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }

    public void ReprintButton()
    {
        // Disabled first and re-enabled only if starting the print throws; a missing file leaves
        // it disabled.
        reprintT.button.interactable = false;

      
            if (File.Exists(CurrentDataPath) == true)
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
                Process PrintProcess = new Process();
                PrintProcess.StartInfo.CreateNoWindow = true;
                PrintProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

                // The Print verb is honored only through shell execute, so this must stay true.
                PrintProcess.StartInfo.UseShellExecute = true;

                PrintProcess.StartInfo.FileName = CurrentDataPath;
                PrintProcess.StartInfo.Verb = "Print";
                // Copied into a local so the Exited handler renames the file that was printed even
                // if another slot is selected meanwhile.
                string printedPath = CurrentDataPath;
                PrintProcess.EnableRaisingEvents = true;
            PrintProcess.Exited += (sender, e) =>
                {


                    string s = printedPath.Substring(0, printedPath.Length - 4);


                    // Inserts "  reprinted" before the extension.
                    System.IO.File.Move(printedPath, s + "  reprinted.pdf");
                    PrintProcess.Dispose();

                };
                PrintProcess.Start();

            }
            catch (Exception ex)
            {
                Debug.Log(ex);
                reprintT.button.interactable = true;

            }
        
        
        
        

    }

  



    public void GenerateFile()
    {


        //paths
        path = Application.dataPath + "/printHistory/sorat/" + wheelrotation.prevTransaction.text + "(" + wheelrotation.dateValue5.ToString("h_mm")+"("+wheelrotation.betMoney.ToString()+"(" + ".pdf";

        // The name is the transaction text, "(", the draw time as h_mm, "(", the bet and a
        // trailing "(", which reprint turns back into display text. FileMode.Create overwrites a
        // receipt with the same name.
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            // A 210 by 800 point page with 1-point margins on every side.
            Document doc1 = new Document(
                                     new Rectangle(210, 800), // Page size
                                     1,                      // side margin
                                     1,                      // other side margin
                                    1,                      // top margin
                                     1);                     // bottom margin

            PdfWriter writer = PdfWriter.GetInstance(doc1, fs);
            doc1.Open();
            doc1.NewPage();

            iTextSharp.text.Font font = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, BaseColor.Black);

            Paragraph para = new Paragraph(string.Format("" + loginID.logedId + ""), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("---------------------------------------------------------------------"), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para.Alignment = Element.ALIGN_LEFT;

            para = new Paragraph(string.Format("Draw Time :" + wheelrotation.currentdrawid.text + "        Date: " + System.DateTime.Today.Date.ToString()), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("Ticket Number  : " + wheelrotation.prevTransaction.text), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

          
            para = new Paragraph(string.Format("                                    "), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("                                    "), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            PdfContentByte cb = writer.DirectContent;
            // A Code 128 barcode of the transaction text, printed without start and stop text.
            Barcode128 code128 = new Barcode128();
            code128.TextAlignment = Element.ALIGN_LEFT;
            code128.Code = wheelrotation.prevTransaction.text;
            code128.StartStopText = false;
            code128.CodeType = Barcode.CODE128;
            code128.Extended = true;

            iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);

            para = new Paragraph();
            para.Add(new Chunk(img, 0, 0));
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("DOP    :   " + System.DateTime.Now.ToString()), font);
            para.Alignment= Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("Retailer ID  : " +loginID.logedId), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format(" ----------------------------------------------------------"), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format(" Name                                Qty"), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("  ----------------------------------------------------------"), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("                             "), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);


            iTextSharp.text.Font font1 = FontFactory.GetFont("Arial", 16, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);

            // Only entries with money above zero are printed. Index i picks sprite i.png, so
            // Print_sprites needs an image for every index that can hold money.
            for (int i = 0; i < wheelrotation.moneyclass.Length; i++)
            {
                if (wheelrotation.moneyclass[i].money > 0)
                {

                    para = new Paragraph(string.Format(""), font);
                    para.Alignment = Element.ALIGN_LEFT;
                    doc1.Add(para);

                    iTextSharp.text.Image picture = iTextSharp.text.Image.GetInstance(Application.dataPath + "/Sprites/Print_sprites/" + i.ToString() + ".png");
                    // Scales the image to fit within 70 by 70 points and keeps its aspect ratio.
                    picture.ScaleToFit(70f, 70f);
                  

                    para = new Paragraph();
                    para.Add(new Chunk(picture, 0, 0));
                    para.Add(new Phrase("    "+wheelrotation.moneyclass[i].money.ToString(), font1));
                    para.Alignment = Element.ALIGN_LEFT;
                    doc1.Add(para);

                    para = new Paragraph(string.Format("--------------------------------------------"), font);
                    para.Alignment = Element.ALIGN_LEFT;
                    doc1.Add(para);


                    para = new Paragraph(string.Format("                             "), font);
                    para.Alignment = Element.ALIGN_LEFT;
                    doc1.Add(para);



                }

            }

            para = new Paragraph(string.Format("Points  : " + wheelrotation.betMoney.ToString()), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format(" -----------------------------------------------------------"), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            para = new Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY."), font);
            para.Alignment = Element.ALIGN_LEFT;
            doc1.Add(para);

            // Document and stream close before PrintFiles, so the shell receives a complete file.
            doc1.Close();
            writer.Close();
        }


        PrintFiles();
    }
    // This method will allow the user to print the PDF file.
    private void PrintFiles()
    {
        Debug.Log(path);
        // Returns quietly when no receipt path is set or the file is missing; a failure to start
        // printing is only logged.
        if (path == null)
        {
            return;
        }
        if (File.Exists(path) == true)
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
            Process PrintProcess = new Process();
            PrintProcess.StartInfo.CreateNoWindow = true;
            PrintProcess.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;

            PrintProcess.StartInfo.UseShellExecute = true;

            PrintProcess.StartInfo.FileName = path;
            PrintProcess.StartInfo.Verb = "Print";
            PrintProcess.EnableRaisingEvents = true;
            // EnableRaisingEvents lets Exited fire, and the handler disposes the process.
            PrintProcess.Exited += (sender, e) => PrintProcess.Dispose();
            PrintProcess.Start();
            

        }
        catch (Exception ex)
        {
            Debug.Log(ex);

        }
        
    }

    public void ViewFile()
    {
        if (CurrentDataPath != null)
        {
           
            // A local file path is passed as the URL, so the system's default PDF handler opens
            // the receipt.
            Application.OpenURL(CurrentDataPath);

            

        }
    }



    string threeGap = "     ";

    string fourGap = "    ";

    string fiveGap = " ";

}
