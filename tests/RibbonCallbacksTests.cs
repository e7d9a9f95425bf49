using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Stubs;
using Symenex.IQ.Extensions;
using Xunit;

public class RibbonCallbacksTests
{
  private static string NewFolder()
  {
    return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
  }

  private static RibbonCallbacks RibbonWith(string document)
  {
    RibbonCallbacks ribbon = new RibbonCallbacks();
    ribbon.Word(new WordStandIn(document));
    return ribbon;
  }

  [Fact]
  public void ResetHelpTextShowsEveryHelpTextInTheFile()
  {
    string config = NewFolder();
    // On this platform ApplicationData follows XDG_CONFIG_HOME. TermDefinitionStorage fixes its
    // path and its instance once per process, so this only takes effect if nothing used that class
    // earlier in the run.
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
    string file = Path.Combine(Directory.CreateDirectory(Path.Combine(config, "Symenex")).FullName, "TermDefinitions.xml");
    File.WriteAllText(file, "<TermDefinitionStorage><Terms><TermDefinition><ShowHelp>false</ShowHelp></TermDefinition>"
      + "<TermDefinition><ShowHelp>false</ShowHelp></TermDefinition></Terms></TermDefinitionStorage>");

    new RibbonCallbacks().ResetHelpText();

    // Both entries start as false, so two trues show that every term was switched on and saved.
    Assert.Equal(2, Regex.Matches(File.ReadAllText(file), "<ShowHelp>true</ShowHelp>").Count);
  }

  [Fact]
  public void CreatePDFSavesWhereTheDialogSaysAndOpensIt()
  {
    string name = Guid.NewGuid().ToString();
    string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".pdf");
    string opened = Path.Combine(Path.GetTempPath(), "xdg-open.txt");
    File.Delete(opened);
    string document = Path.Combine(NewFolder(), name + ".txt");
    File.WriteAllText(document, "Contract");
    RibbonCallbacks ribbon = RibbonWith(document);
    // The test expects the dialog's preset target to be the document's name in Personal.
    Answer(dialog => dialog.AcceptButton.PerformClick());

    ribbon.CreatePDF(false, null);

    // The record of the opened file appears asynchronously, so this waits up to 50 × 100 ms = 5 s.
    for (int i = 0; i < 50 && !File.Exists(opened); i++) { Thread.Sleep(100); }
    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
    File.Delete(pdf);
    Assert.Equal(pdf, File.ReadAllText(opened).Trim());
  }

  [Fact]
  public void CreatePDFMailsAPdfAFromTemp()
  {
    string temp = NewFolder();
    Environment.SetEnvironmentVariable("TEMP", temp);
    string pdf = Path.Combine(temp, "Contract.pdf");
    string document = Path.Combine(NewFolder(), "Contract.txt");
    File.WriteAllText(document, "Contract");

    Assert.EndsWith("Subject: Sign\nAttachment: " + pdf + "\n\n", MailFrom(document));
    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
    // PDF/A files carry this XMP marker.
    Assert.Contains("pdfaid:part", File.ReadAllText(pdf));
  }

  [Fact]
  public void CreatePDFMailsNothingWhenTheExportFails()
  {
    Environment.SetEnvironmentVariable("TEMP", NewFolder());
    // Exporting a missing document fails. The first form that opens is closed, and with no mail
    // displayed the output stays empty.
    Answer(box => box.Close());
    Assert.Equal("", MailFrom("/nonexistent/Contract.docx"));
  }

  private static void Answer(Action<Form> answer)
  {
    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
    // A WinForms timer only ticks while a message loop runs, as it does inside a modal dialog.
    // Stopping first makes the answer run once.
    timer.Tick += (sender, e) => { if (Application.OpenForms.Count > 0) { timer.Stop(); answer(Application.OpenForms[0]); } };
    timer.Start();
  }

  private static string MailFrom(string document)
  {
    StringWriter output = new StringWriter();
    // Captures what MailStandIn.Display writes.
    Console.SetOut(output);
    RibbonWith(document).CreatePDF(true, "Sign", true);
    return output.ToString();
  }
}
