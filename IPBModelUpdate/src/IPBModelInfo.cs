/*
 * Plain data structs that XmlSerializer maps to and from XML, mostly as attributes; IPBModelInfo
 * describes one model and nests an array of IPBLocalizedDescription entries for per-locale text.
 */
namespace Agilent.Analytical.Instrument.IPBModel
{
  using System;
  using System.Xml.Serialization;

  [Serializable]
  public struct IPBApplication
  {
    /// <summary>
    /// The version number for this application
    /// </summary>
    [XmlAttribute("Version")]
    public string Version;

    [XmlAttribute("Link")]
    public string Link;
  }

  [Serializable]
  public struct IPBLocalizedDescription
  {
    [XmlAttribute("Locale")]
    public string Locale;

    [XmlAttribute("Name")]
    public string Name;

    [XmlAttribute("Description")]
    public string Description;

    [XmlAttribute("Category")]
    public string Category;
  }

  /// <summary>
  /// IPB Model data.
  /// </summary>
  [Serializable]
  public struct IPBModelInfo
  {
    [XmlAttribute("ID")]
    public string ID;

    [XmlAttribute("Version")]
    public string Version;

    /// <summary>
    /// XmlSerializer reads and writes this bool as an xs:boolean attribute, so text such as "true"
    /// or "false" is expected.
    /// </summary>
    [XmlAttribute("ServiceOnly")]
    public bool ServiceOnly;

    [XmlAttribute("Name")]
    public string Name;

    [XmlAttribute("Description")]
    public string Description;

    [XmlAttribute("Category")]
    public string Category;

    /// <summary>
    /// Marked XmlIgnore, so deserialized values always leave this at its default and it is never
    /// written out.
    /// </summary>
    [XmlIgnore]
    public DateTime Published;

    [XmlAttribute("Link")]
    public string Link;

    /// <summary>
    /// Serialized as a LocalizedDescriptions element with one Localization child per entry.
    /// </summary>
    [XmlArray("LocalizedDescriptions")]
    [XmlArrayItem("Localization", typeof(IPBLocalizedDescription))]
    public IPBLocalizedDescription[] LocalizedDescriptions;

    /// <summary>
    /// The field name and the XML attribute name differ; the XML must use MinimumVersion.
    /// </summary>
    [XmlAttribute("MinimumVersion")]
    public string MinimumApplicationVersion;
  }
}
