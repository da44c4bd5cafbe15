using Garletor.MultiTerm.Catalog.Interop;
using Garletor.MultiTerm.TMO.Interop;

namespace Garletor.MultiTerm.Client.UI.Viewer
{
    /// <summary>
    ///   Covenience extensions to objects relating to layouts.
    /// </summary>
	public static class LayoutExtensions
    {
        /// <summary>
        /// Is this layout the default layout?
        /// </summary>
		public static bool IsDefaultLayout(this string layout)
        {
            // Comparison is exact and case-sensitive, so only the literal name "Default layout"
            // counts; null yields false.
            return layout != null && layout == "Default layout";
        }
        /// <summary>
        /// Is this layout the default layout?
        /// </summary>
		public static bool IsDefaultLayout(this ICatalogObject layout)
        {
            // A null layout object throws here; only a null name is tolerated.
            return layout.Name.IsDefaultLayout();
        }
        /// <summary>
        /// Is this layout the default layout?
        /// </summary>
		public static bool IsDefaultLayout(this ILayoutDefinition layout)
        {
            return layout.Name.IsDefaultLayout();
        }
    }
}
