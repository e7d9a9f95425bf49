using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Symenex.IQ.Build
{
  /// <summary>
  /// The term definitions, kept in TermDefinitions.xml in the Symenex folder of the user's application data.
  /// </summary>
  public class TermDefinitionStorage
  {
    private static TermDefinitionStorage _cachedInstance;
    private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(TermDefinitionStorage));

    public List<TermDefinition> Terms = new List<TermDefinition>();

    private static string FilePath
    {
      get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Symenex", "TermDefinitions.xml"); }
    }

    /// <summary>
    /// Loaded from the file on first use, empty when there is none, and kept.
    /// </summary>
    public static TermDefinitionStorage CachedInstance
    {
      get
      {
        if (_cachedInstance == null)
        {
          _cachedInstance = new TermDefinitionStorage();
          if (File.Exists(FilePath))
          {
            using (FileStream file = File.OpenRead(FilePath)) { _cachedInstance = (TermDefinitionStorage)_serializer.Deserialize(file); }
          }
        }
        return _cachedInstance;
      }
    }

    public void SetAllShowHelp(bool showHelp)
    {
      foreach (TermDefinition term in Terms) { term.ShowHelp = showHelp; }
    }

    public void Save()
    {
      Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
      using (FileStream file = File.Create(FilePath)) { _serializer.Serialize(file, this); }
    }
  }

  public class TermDefinition
  {
    public string Term;
    public string HelpText;
    public bool ShowHelp;
  }
}
