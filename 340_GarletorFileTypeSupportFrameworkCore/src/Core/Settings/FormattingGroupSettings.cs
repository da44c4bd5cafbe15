using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Formatting as it is kept in settings: formatting item names (e.g. "Bold") with their text values.
    /// </summary>
    [Serializable]
    public class FormattingGroupSettings
    {
        [XmlIgnore]
        public Dictionary<string, string> FormattingItems { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The items as they are written in XML (a dictionary cannot be).
        /// </summary>
        [XmlArray("FormattingItems")]
        [XmlArrayItem("Item")]
        public FormattingItemSetting[] FormattingItemsForXml
        {
            get => FormattingItems.Select(item => new FormattingItemSetting { Name = item.Key, Value = item.Value }).ToArray();
            set => FormattingItems = value?.ToDictionary(item => item.Name, item => item.Value) ?? new Dictionary<string, string>();
        }
    }
}
