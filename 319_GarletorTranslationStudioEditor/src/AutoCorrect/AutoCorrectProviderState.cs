/*
 * Holds one autocorrect provider's saved settings for XML serialization, mapping its id and target
 * language code and name to elements and writing the provider state text inside the State element
 * as a CDATA section.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Garletor.TranslationStudio.Editor.AutoCorrect
{
    [XmlType("AutoCorrectProviderState")]
    public class AutoCorrectProviderState
    {
        [XmlElement("Id")]
        public string ProviderId { get; set; }

        [XmlElement("LanguageCode")]
        public int TargetLanguageCode { get; set; }

        [XmlElement("LanguageName")]
        public string TargetLanguageName { get; set; }

        [XmlElement("State")]
        public StateCData State { get; set; }

        public class StateCData
        {
            [XmlIgnore]
            public string Content { get; set; }

            [XmlText]
            public XmlNode[] CDataContent
            {
                get
                {
                    // The throwaway document only serves as a node factory, and each get builds a
                    // fresh CDATA node from Content.
                    var dummy = new XmlDocument();
                    return new XmlNode[] { dummy.CreateCDataSection(Content) };
                }

                set
                {
                    // Unless exactly one node arrives, Content becomes null; otherwise it takes
                    // that node's Value.
                    if (value == null || value.Length != 1)
                    { Content = null; return; }

                    Content = value[0].Value;
                }
            }
        }
    }
}
