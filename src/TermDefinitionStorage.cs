/*
 * Keeps the term definitions in one XML file in application data. CachedInstance reads the file
 * through XmlSerializer on first access and keeps that single instance for the rest of the
 * process. Callers change Terms on that instance, for example with SetAllShowHelp, and Save then
 * writes the whole object back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Symenex.IQ.Build
{
  /// <summary>
  /// The term definitions, kept in Symenex/TermDefinitions.xml in the user's application data.
  /// </summary>
  public class TermDefinitionStorage
  {
    private static TermDefinitionStorage _cachedInstance;
    private static readonly XmlSerializer _serializer = new XmlSerializer(typeof(TermDefinitionStorage));
    private static readonly string _path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Symenex", "TermDefinitions.xml");

    public List<TermDefinition> Terms = new List<TermDefinition>();

    /// <summary>
    /// Loaded on first use, empty when there is no file, and kept.
    /// </summary>
    public static TermDefinitionStorage CachedInstance
    {
      get
      {
        if (_cachedInstance == null)
        {
          // A missing file gives an empty instance that exists only in memory until Save. A
          // malformed file makes Deserialize throw, and nothing is cached.
          _cachedInstance = File.Exists(_path) ? (TermDefinitionStorage)_serializer.Deserialize(new StringReader(File.ReadAllText(_path))) : new TermDefinitionStorage();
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
      // Needed when the instance did not come from a file, because the Symenex folder may not
      // exist yet. If it already exists, nothing changes.
      Directory.CreateDirectory(Path.GetDirectoryName(_path));
      // StreamWriter replaces any earlier content, so the file holds exactly the current Terms.
      using (StreamWriter file = new StreamWriter(_path)) { _serializer.Serialize(file, this); }
    }
  }

  public class TermDefinition
  {
    public string Term;
    public string HelpText;
    public bool ShowHelp;
  }
}
