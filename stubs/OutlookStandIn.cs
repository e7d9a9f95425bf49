// Stand-in for Outlook, a host program that no machine here has: a mail is displayed by writing it
// to standard output.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;

namespace Stubs
{
  [ProgId("Outlook.Application")]
  public class OutlookStandIn : Application
  {
    public object CreateItem(OlItemType ItemType) { return new MailStandIn(); }
  }

  public class MailStandIn : MailItem, Attachments
  {
    private readonly List<object> _sources = new List<object>();

    public string Subject { get; set; }
    public string To { get; set; }
    public string Body { get; set; }
    public Attachments Attachments { get { return this; } }

    public void Add(object Source, object Type, object Position, object DisplayName) { _sources.Add(Source); }

    public void Display(object Modal)
    {
      Console.WriteLine("To: " + To + "\nSubject: " + Subject);
      foreach (object source in _sources) { Console.WriteLine("Attachment: " + source); }
      Console.WriteLine(Body);
    }
  }
}
