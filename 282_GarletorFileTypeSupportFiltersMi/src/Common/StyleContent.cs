/*
 * Holds one style's id, name, type, default flag and formatting. It also records whether a hidden
 * element exists, whether it is true, and whether the style marks a list item.
 */
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common
{    
    internal class StyleContent
    {
        public string StyleId { get; set; }

        public string StyleName { get; set; }

        public StyleTypes Type { get; set; }

        public bool IsDefault { get; set; }

        public IFormattingGroup Formatting { get; set; }

        public bool HiddenElementIsTrue { get; set; }

        public bool HiddenElementExists { get; set; }

        public bool IsListItem { get; set; }
    }
}
