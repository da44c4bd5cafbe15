using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// The fonts the document declares, by family.
    /// </summary>
    internal sealed class FontStyleManager
    {
        private readonly Dictionary<string, string> familyOfFont = new Dictionary<string, string>(StringComparer.Ordinal);

        /// <summary>
        /// Records a Font element under its name and PostScript name.
        /// </summary>
        public void AddFont(string tag)
        {
            string family = tag.AttributeValue("FontFamily");
            if (family.Length == 0)
            {
                return;
            }

            foreach (var name in new[] { tag.AttributeValue("Name"), tag.AttributeValue("PostScriptName").Replace("$ID/", string.Empty) })
            {
                if (name.Length > 0)
                {
                    familyOfFont[name] = family;
                }
            }
        }

        /// <summary>
        /// The family of a font named by its name or PostScript name; a family name or an unknown font is given back
        /// as it is.
        /// </summary>
        public string GetFontFamily(string font)
        {
            if (font == null)
            {
                return null;
            }

            string family;
            return familyOfFont.TryGetValue(font, out family) ? family : font;
        }

        /// <summary>
        /// Called with each family font mapping applies; nothing in this filter declares fonts in the target document,
        /// so none is noted.
        /// </summary>
        public void CheckFontNeedsToBeAdded(string family)
        {
        }
    }
}
