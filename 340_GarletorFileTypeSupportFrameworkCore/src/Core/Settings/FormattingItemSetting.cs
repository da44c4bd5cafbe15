using System;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// A formatting item as it is kept in settings: its name and its text value.
    /// </summary>
    [Serializable]
    public class FormattingItemSetting
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }
}
