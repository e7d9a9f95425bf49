using System;
using System.IO;
using System.Text.RegularExpressions;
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
}
