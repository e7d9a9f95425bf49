using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Symenex.Load;
using Symenex.IQ.Build;
using Microsoft.VisualBasic;

namespace Symenex.IQ.Extensions
{
  /// <summary>
  /// Contains extensions to Build to manipulate ribbon.
  /// </summary>
  [CreatedBySymenex(Comment = "Library of functions to interact with ribbon")]
  public class RibbonCallbacks
  {
    private Microsoft.Office.Interop.Word.Application _wordApp;

    [CreatedBySymenex(Comment = "Library of functions to interact with ribbon - Constructor")]
    public RibbonCallbacks() { }

    /// <summary>
    /// Must be called before CreatePDF, which uses the active document of this instance.
    /// </summary>
    public void Word(object wordApp) { _wordApp = (Microsoft.Office.Interop.Word.Application)wordApp; }

    [CreatedBySymenex(Comment = "Create PDF, email it")]
    public void CreatePDF(bool createEmail, string emailSubject)
    {
      CreatePDF(createEmail, emailSubject, false);
    }

    [CreatedBySymenex(Comment = "Create PDF, email it")]
    public void CreatePDF(bool createEmail, string emailSubject, bool usePdfAstandards)
    {
      // Only the document's name is kept, with .pdf replacing its extension, e.g. "Contract.docx"
      // becomes "Contract.pdf". A document that was never saved yields its title plus ".pdf".
      string saveFileName = System.IO.Path.GetFileNameWithoutExtension(this._wordApp.ActiveDocument.FullName);
      saveFileName += ".pdf";

      if (createEmail)
      {
        string strFilePath = System.Environment.ExpandEnvironmentVariables("%TEMP%");
        strFilePath = System.IO.Path.Combine(strFilePath, saveFileName);
        // The PDF goes to %TEMP% under the document's name, so an earlier export of the same name
        // is overwritten.
        if (RibbonCallbacks.SaveAsPDF(this._wordApp.ActiveDocument, strFilePath, usePdfAstandards))
        {
          Type objClassType = typeof(Microsoft.Office.Interop.Outlook.Application);

          //Create the Outlook application.
          Microsoft.Office.Interop.Outlook.Application oApp = (Microsoft.Office.Interop.Outlook.Application)Interaction.CreateObject("Outlook.Application", "");

          //Create the new message by using the simplest approach.
          Microsoft.Office.Interop.Outlook.MailItem eMail = (Microsoft.Office.Interop.Outlook.MailItem)objClassType.InvokeMember("CreateItem", BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, oApp, new object[] { Microsoft.Office.Interop.Outlook.OlItemType.olMailItem });

          //Set the properties on the MailItem.
          eMail.Subject = emailSubject;
          eMail.To = "";

          //It is possible to add multiple attachments. Of course files can be added also. 
          eMail.Attachments.Add(strFilePath, Type.Missing, Type.Missing, Type.Missing);

          eMail.Body = "";
          //Display the message.
          eMail.Display(Type.Missing);
        }
        // The e-mail path never shows the save dialog, whether or not the export succeeded.
        return;
      }

      // The user's Documents folder only seeds the dialog's starting directory.
      string strSavePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
      strSavePath = System.IO.Path.Combine(strSavePath, saveFileName);
      
      using (SaveFileDialog sfd = new SaveFileDialog())
      {
        sfd.Title = "Save as PDF File";
        sfd.InitialDirectory = Path.GetDirectoryName(strSavePath);
        sfd.FileName = saveFileName;
        sfd.Filter = "PDF File (*.pdf)|*.pdf";
        if (sfd.ShowDialog() == DialogResult.OK)
        {
          strSavePath = sfd.FileName;
          if (RibbonCallbacks.SaveAsPDF(_wordApp.ActiveDocument, strSavePath, usePdfAstandards))
          {
            // Opens the PDF with whatever program the shell associates with .pdf (xdg-open where Mono runs on Unix).
            if (Environment.OSVersion.Platform == PlatformID.Unix) { System.Diagnostics.Process.Start("xdg-open", "\"" + strSavePath + "\""); }
            else { System.Diagnostics.Process.Start(strSavePath); }
          }
        }
      }
    }

    [CreatedBySymenex(Comment = "Save as PDF.")]
    private static bool SaveAsPDF(Microsoft.Office.Interop.Word.Document doc, string path, bool usePdfAstandards)
    {
      FileInfo pdfFile = new FileInfo(path);
      Object oMissing = System.Reflection.Missing.Value;

      try
      {
        // An existing file at the target is removed first, so a file found afterwards can only
        // come from this export.
        if (pdfFile.Exists) { pdfFile.Delete(); }
        
        // Called late-bound so the optional arguments can be passed as Missing. The last argument
        // turns on PDF/A (ISO 19005-1) output when usePdfAstandards is true.
        doc.GetType().InvokeMember("ExportAsFixedFormat", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance, null, doc,
          new object[] {
            pdfFile.FullName,//var OutputFileName: OleVariant; 
            Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF,//var ExportFormat: OleVariant; 
            false,//var OpenAfterExport: OleVariant; 
            Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,//var OptimizeFor: OleVariant;
            Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument,//var Range: OleVariant; 
            1,//var From: OleVariant;didn't matter
            1,//var To: OleVariant;didn't matter, all document is exported 
            Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentWithMarkup,//var Item: OleVariant; 
            oMissing,//var IncludeDocProps: OleVariant; 
            oMissing,//var KeepIRM: OleVariant; 
            oMissing,//var CreateBookmarks: OleVariant; 
            oMissing,//var DocStructureTags: OleVariant; 
            oMissing,//var BitmapMissingFonts: OleVariant; 
            usePdfAstandards//var UseISO19005_1: OleVariant
          }
        );
      }
      catch (Exception ex)
      {
        // Any failure, including a locked file that cannot be deleted, is shown to the user and
        // reported as false; callers then neither attach nor open anything.
        MessageBox.Show(ex.GetBaseException().Message, "Save as PDF File");
        return false;
      }

      // FileInfo caches Exists from before the export; Refresh re-reads it so success means the
      // export actually wrote the file.
      pdfFile.Refresh();
      return (pdfFile.Exists);
    }

    /// <summary>
    /// Make all help texts show again.
    /// </summary>
    [CreatedBySymenex(Comment = "Reset Help text.")]
    public void ResetHelpText()
    {
      // Shows every help text again and persists that at once.
      TermDefinitionStorage.CachedInstance.SetAllShowHelp(true);
      TermDefinitionStorage.CachedInstance.Save();
    }
  }
}
