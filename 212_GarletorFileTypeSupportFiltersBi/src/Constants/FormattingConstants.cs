using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Constants
{
    internal static class FormattingConstants
    {
        /// <summary>
        /// The attribute each formatting item adds to the content of a cf start tag ("&lt;cf bold="True"&gt;"), by
        /// the item's name; a text position names its attribute itself ("superscript").
        /// </summary>
        public static readonly Dictionary<string, string> TagContentNameFormats = new Dictionary<string, string>
        {
            { Bold.Name, " bold=\"{0}\"" },
            { Italic.Name, " italic=\"{0}\"" },
            { Underline.Name, " underline=\"{0}\"" },
            { Strikethrough.Name, " strikethrough=\"{0}\"" },
            { FontSize.Name, " size=\"{0}\"" },
            { TextColor.Name, " color=\"{0}\"" },
            { FontName.Name, " font=\"{0}\"" },
            { TextPosition.Name, " {0}=\"True\"" }
        };
    }
}
