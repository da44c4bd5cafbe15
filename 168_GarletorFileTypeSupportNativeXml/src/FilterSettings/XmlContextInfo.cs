using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Native.Xml.FilterSettings
{
    /// <summary>
    /// One context a rule gives the content of the elements it selects.
    /// </summary>
    public class XmlContextInfo
    {
        public string ContextType { get; set; }

        public bool IsStandardContext { get; set; }

        public string DisplayName { get; set; }

        public string DisplayCode { get; set; }

        public string Description { get; set; }

        /// <summary>An XPath, relative to the element, whose value becomes the description.</summary>
        public string DescriptionXPath { get; set; }

        /// <summary>A color name or "#RRGGBB".</summary>
        public string DisplayColor { get; set; }

        /// <summary>A ContextPurpose member name.</summary>
        public string ContextPurpose { get; set; } = "Information";

        public IFormattingGroup DefaultFormatting { get; set; }

        /// <summary>The default formatting as settings keep it (formatting item names with their values).</summary>
        public FormattingGroupSettings DefaultFormattingSettings { get; set; }
    }
}
