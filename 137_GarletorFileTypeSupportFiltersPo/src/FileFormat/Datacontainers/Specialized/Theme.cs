using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers.Specialized
{
    class Theme : AbstractTheme
    {
    /// <summary>
    /// Theme color scheme collection
    /// </summary>
        public IDictionary<string, AbstractResource> ColorScheme
        {
            get
            {
                // Returns null rather than an empty collection when the theme has no children or
                // no colour scheme, so callers must check for null.
                if (ChildCollection == null || !ChildCollection.ContainsKey("ColorScheme")) return null;


                return ChildCollection["ColorScheme"];
            }
        }

    /// <summary>
    /// Font Scheme
    /// </summary>
        public IDictionary<string, AbstractResource> SelectedFontScheme
        {
            get
            {
                // Same rule as the colour scheme: null when there are no children or no selected
                // font scheme.
                if (ChildCollection == null || !ChildCollection.ContainsKey("SelectedFontScheme")) return null;

                return ChildCollection["SelectedFontScheme"];
            }
        }

        /// <summary>
        /// Process attributes of the theme
        /// if attribute should be processed - hypcolor - return the value of it else nothing
        /// </summary>
        /// <param name="attributeName">Attribute name</param>
        /// <returns>value of it</returns>
        public override string GetAttributeValueByName(string attributeName)
        {
            // Only "hypcolor" yields a value, the text of the colour scheme's "hlink" entry; the
            // match is case-sensitive. The indexers are not null-checked, so this needs a colour
            // scheme that holds "hlink".
            return attributeName.Equals("hypcolor")
                       ? ColorScheme["hlink"].GetTextContent()
                       : null;
        }
    }
}
