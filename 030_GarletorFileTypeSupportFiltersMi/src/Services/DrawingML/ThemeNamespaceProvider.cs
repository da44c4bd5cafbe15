/*
 * Returns the namespace the theme root binds to the prefix a, falling back to the standard
 * DrawingML main namespace when there is no root or no such prefix.
 */
using System.Xml.Linq;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class ThemeNamespaceProvider
    {
        public string GetThemeNamespace(XDocument themeXml)
        {
            var root = themeXml.Root;
            if (root != null)
            {
                var xNamespace = root.GetNamespaceOfPrefix("a");
                if (xNamespace != null)
                {
                    return xNamespace.NamespaceName;
                }
            }

            return "http://schemas.openxmlformats.org/drawingml/2006/main";
        }
    }
}
