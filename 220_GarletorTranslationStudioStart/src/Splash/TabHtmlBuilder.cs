/*
 * Chooses the tab HTML layout. If any section has at least one item it uses the items layout,
 * otherwise the sections-only layout; a null tab gives an empty string.
 */
using System.Linq;

namespace Garletor.TranslationStudio.Start.Splash
{
    static class TabHtmlBuilder
    {
        public static string Build(TabDescriptor tabDescriptor)
        {
            if (tabDescriptor == null)
            {
                return string.Empty;
            }

            return tabDescriptor.Sections.Any(s => s.Items.Count > 0) ? new ItemsLayoutBuilder().GetHtml(tabDescriptor) : new NoItemsLayoutBuilder().GetHtml(tabDescriptor);
        }
    }
}
