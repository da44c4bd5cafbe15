/*
 * Maps hitlist XML for XmlSerializer into the queried index, the expression and hits. Each hit has
 * an integer score, term text and an integer concept.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Termbase.XmlModels
{
  [XmlRoot("hitlist", Namespace = "")]
  public class Hitlist
  {
    [XmlElement("index")]
    public string Index { get; set; }

    [XmlElement("expression")]
    public string Expression { get; set; }

    [XmlElement("hits")]
    public Hits Hits { get; set; }
  }

  public class Hits
  {
    /// <summary>
    /// XmlElement on a list means the hit elements sit directly inside hits, with no wrapper
    /// element.
    /// </summary>
    [XmlElement("hit")]
    public List<Hit> HitList { get; set; }
  }

  public class Hit
  {
    [XmlElement("score")]
    public int Score { get; set; }

    [XmlElement("term")]
    public string Term { get; set; }

    [XmlElement("concept")]
    public int Concept { get; set; }
  }
}
