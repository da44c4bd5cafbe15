/*
 * Renders a tab descriptor as HTML, returning an empty string for null and handing the work to one
 * of two layout builders.
 */
using Garletor.TranslationStudio.UI.Start.Splash;
using System.Linq;

namespace Garletor.TranslationStudio.Start.Splash
{
    internal static class TabHtmlBuilder
    { 
        public static string Build(TabDescriptor tabDescriptor)
        {
            if (tabDescriptor == null)
            {
                return string.Empty;
            }

            // Tabs with no sections, or with only empty ones, get the no-items layout; a single
            // non-empty section is enough for the other layout.
            if (!tabDescriptor.Sections.Any(s => s.Items.Count > 0))
            {
                var layoutBuilder = new NoItemsLayoutBuilder();
                return layoutBuilder.GetHtml(tabDescriptor);
            }
            else
            {
                var layoutBuilder = new ItemsLayoutBuilder();
                return layoutBuilder.GetHtml(tabDescriptor);    
            }
        }
    }
}
