// Stand-in for Microsoft's Word interop assembly, which no registry here serves: only the members
// that the add-in calls.
namespace Microsoft.Office.Interop.Word
{
  public interface Application
  {
    Document ActiveDocument { get; }
  }

  public interface Document
  {
    string FullName { get; }
  }

  public enum WdExportFormat { wdExportFormatPDF = 17 }
  public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
  public enum WdExportRange { wdExportAllDocument = 0 }
  public enum WdExportItem { wdExportDocumentWithMarkup = 7 }
}
