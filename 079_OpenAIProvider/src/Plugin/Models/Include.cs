/*
 * XML model that collects the text of each File element into the Files array.
 */
namespace OpenAI.Provider.Plugin.Models
{
    using System.Xml.Serialization;

    public class Include
    {
        [XmlElement("File")]
        public string[] Files { get; set; }
    }
}
