using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// Which font to apply, for a target language, to text in the source fonts listed ("&lt;AllFonts&gt;" stands for any font).
    /// </summary>
    [Serializable]
    public class FontMappingRule
    {
        /// <summary>
        /// The culture name of the target language (e.g. "de-DE"); when empty, <see cref="Lcid"/> names the language.
        /// </summary>
        public string LanguageCultureName { get; set; }

        /// <summary>
        /// The LCID of the target language in invariant digits (e.g. "1031").
        /// </summary>
        public string Lcid { get; set; }

        /// <summary>
        /// The source fonts the rule applies to.
        /// </summary>
        public List<string> Font { get; set; } = new List<string>();

        /// <summary>
        /// The font to apply.
        /// </summary>
        public string ApplyFont { get; set; }
    }
}
