using System;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    /// <summary>
    /// A tag pair, by the text of its start and end tags (without brackets), with the formatting it applies.
    /// </summary>
    [Serializable]
    public class TagPairMarkup : BaseMarkupDataType
    {
        public string StartTagText { get; set; }

        public string EndTagText { get; set; }

        public FormattingGroupSettings Formatting { get; set; }
    }
}
