/*
 * XML shape of one tip. Id, context, category, image names, content and the two flags are
 * attributes, while title, description and link text are child elements.
 */
namespace Garletor.RalbeTia.Model
{
  using System;
  using System.Xml.Serialization;

  [Serializable]
  public class Tip
  {
    [XmlAttribute("Id")]
    public string Id { get; set; }

    [XmlElement("Title")]
    public string Title { get; set; }

    [XmlElement("Description")]
    public string Description { get; set; }

    [XmlElement("LinkText")]
    public string LinkText { get; set; }

    [XmlAttribute("Context")]
    public string Context { get; set; }

    [XmlAttribute("Category")]
    public string Category { get; set; }

    [XmlAttribute("Icon")]
    public string Icon { get; set; }

    [XmlAttribute("DescriptionImage")]
    public string DescriptionImage { get; set; }

    [XmlAttribute("Content")]
    public string Content { get; set; }

    /// <summary>
    /// When the IsNew or ShowOnWelcomeWizard attribute is absent, XmlSerializer leaves the flag at
    /// its default of false.
    /// </summary>
    [XmlAttribute("IsNew")]
    public bool IsNew { get; set; }

    [XmlAttribute("ShowOnWelcomeWizard")]
    public bool ShowOnWelcomeWizard { get; set; }
  }
}
