// Stand-in for Microsoft's Outlook interop assembly, which no registry here serves: only the members
// that the add-in calls.
namespace Microsoft.Office.Interop.Outlook
{
  public interface Application
  {
    object CreateItem(OlItemType ItemType);
  }

  public enum OlItemType { olMailItem = 0 }

  public interface MailItem
  {
    string Subject { get; set; }
    string To { get; set; }
    string Body { get; set; }
    Attachments Attachments { get; }
    void Display(object Modal);
  }

  public interface Attachments
  {
    void Add(object Source, object Type, object Position, object DisplayName);
  }
}
