using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// UIElementCreationFilter used to remove the quick-customize 
    /// overflow section paint method.
    /// </summary>
    class ExplorerBarCreationFilter : IUIElementCreationFilter
    {
        /// <summary>
        /// Applies to STANDARD ULTRABAR
        /// Unused
        /// </summary>
        /// <param name="parent"></param>
        public void AfterCreateChildElements(UIElement parent)
        {
        }

        /// <summary>
        /// Applies to STANDARD ULTRABAR
        /// Removes debris appearing in collapsed explorer bar 
        /// section header by removing quick-customize 
        /// overflow section paint method.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public bool BeforeCreateChildElements(UIElement parent)
        {
            // Quick-customize button elements are detached from their parent and disposed before
            // any children are built. Returning true skips creating their children. Every other
            // element gets false and builds normally.
            if (parent is NavigationOverflowQuickCustomizeButtonUIElement)
            {
                parent.Parent.ChildElements.Remove(parent);
                parent.Dispose();
                return true;
            }

            return false;
        }
    }
}
