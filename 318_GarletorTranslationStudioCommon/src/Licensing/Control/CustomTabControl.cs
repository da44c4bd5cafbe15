/*
 * Tab control that gives every tab an equal share of its rendered width, recomputed on each size
 * change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.Licensing.Control
{
    internal class CustomTabControl : TabControl
    {
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            foreach (TabItem tb in Items)
            {
                // Example: width 300 with 3 tabs gives 98 each, and the result is floored at 0;
                // every item must be a TabItem or the loop's cast throws.
                double itemWidth = ActualWidth / Items.Count - 2;
                if (itemWidth < 0)
                    itemWidth = 0;
                tb.Width = itemWidth;
            }
        }
    }
}
