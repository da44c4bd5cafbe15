using System;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// A quick insert: its command, names, whether it is on the toolbar, and the markup it inserts.
    /// </summary>
    [Serializable]
    public class QuickInsertSettings
    {
        public string CommandId { get; set; }

        public string CommandName { get; set; }

        public string Description { get; set; }

        public bool DisplayOnToolbar { get; set; }

        [XmlElement(typeof(TagPairMarkup))]
        [XmlElement(typeof(TextPairMarkup))]
        [XmlElement(typeof(PlaceholderTagMarkup))]
        [XmlElement(typeof(TextMarkup))]
        public BaseMarkupDataType Markup { get; set; }
    }
}
