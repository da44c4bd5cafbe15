/*
 * XML root for tip content: welcome title, text and link, followed by a Tips element holding Tip
 * items.
 */
namespace Garletor.RalbeTia.Model
{
  using System.Collections.Generic;
  using System.Xml.Serialization;

  [XmlRoot("RalbeTiaContent")]
  public class RalbeTiaContent
  {
    [XmlElement("WelcomeTitle")]
    public string WelcomeTitle { get; set; }

    [XmlElement("WelcomeText")]
    public string WelcomeText { get; set; }

    [XmlElement("WelcomeLink")]
    public string WelcomeLink { get; set; }

    [XmlElement("WelcomeLinkText")]
    public string WelcomeLinkText { get; set; }

    /// <summary>
    /// The list is created empty up front, so it stays empty rather than null when the XML has no
    /// Tips element.
    /// </summary>
    [XmlArray("Tips")]
    [XmlArrayItem("Tip")]
    public List<Tip> Tips { get; set; } = new List<Tip>();
  }
}
