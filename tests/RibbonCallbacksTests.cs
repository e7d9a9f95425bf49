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
    string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    Directory.CreateDirectory(folder);
    return folder;
  }

  [Fact]
  public void ResetHelpTextShowsEveryHelpTextInTheFile()
  {
    string config = NewFolder();
    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
    string file = Path.Combine(config, "Symenex", "TermDefinitions.xml");
    Directory.CreateDirectory(Path.GetDirectoryName(file));
    File.WriteAllText(file, "<TermDefinitionStorage><Terms>"
      + "<TermDefinition><Term>A</Term><ShowHelp>false</ShowHelp></TermDefinition>"
      + "<TermDefinition><Term>B</Term><ShowHelp>false</ShowHelp></TermDefinition></Terms></TermDefinitionStorage>");

    new RibbonCallbacks().ResetHelpText();

    string saved = File.ReadAllText(file);
    Assert.Equal(2, Regex.Matches(saved, "<ShowHelp>true</ShowHelp>").Count);
    Assert.DoesNotContain("false", saved);
  }

  [Fact]
  public void CreatePDFSavesWhereTheDialogSaysAndOpensIt()
  {
    string document = Path.Combine(NewFolder(), Guid.NewGuid() + ".txt");
    File.WriteAllText(document, "Contract");
    string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetFileNameWithoutExtension(document) + ".pdf");
    string opened = Path.Combine(Path.GetTempPath(), "xdg-open.txt");
    File.Delete(opened);
    System.Windows.Forms.Timer pressSave = new System.Windows.Forms.Timer { Interval = 500 };
    pressSave.Tick += (sender, e) => { if (Application.OpenForms.Count > 0) { Application.OpenForms[0].AcceptButton.PerformClick(); } };
    pressSave.Start();

    RibbonCallbacks ribbon = new RibbonCallbacks();
    ribbon.Word(new WordStandIn(document));
    ribbon.CreatePDF(false, null);

    pressSave.Stop();
    try
    {
      Assert.StartsWith("%PDF", File.ReadAllText(pdf));
      for (int i = 0; i < 50 && !File.Exists(opened); i++) { Thread.Sleep(100); }
      Assert.Equal(pdf, File.ReadAllText(opened).Trim());
    }
    finally { File.Delete(pdf); }
  }
}
