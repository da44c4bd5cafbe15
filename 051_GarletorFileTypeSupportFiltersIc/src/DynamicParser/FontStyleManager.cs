using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Icml.Auxiliary;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser
{
    /// <summary>
    /// The fonts the document declares, by family, and the families that font mapping applies without the document
    /// declaring them.
    /// </summary>
    internal sealed class FontStyleManager
    {
        private readonly Dictionary<string, string> familyOfFont = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly HashSet<string> families = new HashSet<string>(StringComparer.Ordinal);

        public FontStyleManager()
        {
            FontsToAdd = new List<string>();
        }

        /// <summary>
        /// Font families to be declared in the target document.
        /// </summary>
        public IList<string> FontsToAdd { get; private set; }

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

            families.Add(family);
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
        /// Notes a family the target will use that the document does not declare.
        /// </summary>
        public void CheckFontNeedsToBeAdded(string family)
        {
            if (!string.IsNullOrEmpty(family) && !families.Contains(family) && !FontsToAdd.Contains(family))
            {
                FontsToAdd.Add(family);
            }
        }
    }
}
