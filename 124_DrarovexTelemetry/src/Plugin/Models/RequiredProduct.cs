/*
 * Maps the product requirement element, reading each value from the XML attribute of the same
 * name.
 */
using System.Xml.Serialization;

namespace Drarovex.Telemetry.Plugin.Models
{
    public class RequiredProduct
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string minversion { get; set; }

        [XmlAttribute]
        public string maxversion { get; set; }
    }
}
