using System.Collections.Generic;
using System.Drawing;

namespace Garletor.FileTypeSupport.Filters.Markdown.Constants
{
    internal static class MarkdownConstants
    {
        /// <summary>
        /// The HTML entities of a non-breaking hyphen (U+2011).
        /// </summary>
        public static readonly HashSet<string> NonBreakHyphenEntities = new HashSet<string> { "&#8209;", "&#x2011;", "&#X2011;" };

        /// <summary>
        /// The HTML entities of a soft hyphen (U+00AD).
        /// </summary>
        public static readonly HashSet<string> SoftHyphenEntities = new HashSet<string> { "&shy;", "&#173;", "&#xAD;", "&#xad;", "&#XAD;" };

        public static readonly Color AdmonitionInfoColor = Color.LightSteelBlue;
    }
}
