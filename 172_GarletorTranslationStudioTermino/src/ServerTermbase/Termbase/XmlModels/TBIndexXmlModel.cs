/*
 * Maps indexes XML for XmlSerializer into a list of index entries. Each entry is flagged by bidi
 * and targetOnly attributes and named by a name element whose text carries a locale attribute.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Terminology.ServerTermbase.Termbase.XmlModels
{
  [XmlRoot("indexes", Namespace = "")]
  public class Indexes
  {
    [XmlElement("index")]
    public List<Index> IndexList { get; set; }
  }

  public class Index
  {
    [XmlAttribute("bidi")]
    public bool Bidi { get; set; }

    [XmlAttribute("targetOnly")]
    public bool TargetOnly { get; set; }

    [XmlElement("name")]
    public IndexName Name { get; set; }
  }

  public class IndexName
  {
    [XmlAttribute("locale")]
    public string Locale { get; set; }

    [XmlText]
    public string Value { get; set; }
  }
}
