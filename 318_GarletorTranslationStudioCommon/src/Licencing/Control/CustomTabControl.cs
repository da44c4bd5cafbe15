/*
 * Tab control that, on each resize, sets every tab to an equal share of its width minus two,
 * floored at zero; for example, 300 wide with three tabs gives 98.
 */
using System.Windows;
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.Licencing.Control
{
    class CustomTabControl : TabControl
    {
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            foreach (TabItem item in this.Items)
            {
                var calcWidth = ActualWidth / this.Items.Count - 2;
                if (calcWidth < 0)
                {
                    calcWidth = 0;
                }
                item.Width = calcWidth;
            }
        }
    }
}
