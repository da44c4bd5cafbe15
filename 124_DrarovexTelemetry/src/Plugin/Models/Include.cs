/*
 * Collects every repeated File child element into the Files array.
 */
using System.Xml.Serialization;

namespace Drarovex.Telemetry.Plugin.Models
{
    public class Include
    {
        [XmlElement("File")]
        public string[] Files { get; set; }
    }
}
