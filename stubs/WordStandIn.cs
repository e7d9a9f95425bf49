// Stand-in for Word, a host program that no machine here has: one document open, given by its path.
// Its export hands the rendering on to LibreOffice.
using System.Diagnostics;
using System.IO;
using Microsoft.Office.Interop.Word;

namespace Stubs
{
  public class WordStandIn : Application, Document
  {
    public WordStandIn(string path) { FullName = Path.GetFullPath(path); }

    public Document ActiveDocument { get { return this; } }

    public string FullName { get; private set; }

    public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
      WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item,
      object IncludeDocProps = null, object KeepIRM = null, object CreateBookmarks = null,
      object DocStructureTags = null, object BitmapMissingFonts = null, bool UseISO19005_1 = false)
    {
      string outDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      string filter = UseISO19005_1 ? "'pdf:writer_pdf_Export:{\"SelectPdfVersion\":{\"type\":\"long\",\"value\":\"1\"}}'" : "pdf";
      Process.Start("soffice", "--headless --convert-to " + filter + " --outdir '" + outDir + "' '" + FullName + "'").WaitForExit();
      File.Move(Path.Combine(outDir, Path.GetFileNameWithoutExtension(FullName) + ".pdf"), OutputFileName);
    }
  }
}
