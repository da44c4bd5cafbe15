/*
 * Panel that lays children out in equal-sized cells, fitting as many columns as the width allows
 * and wrapping the rest onto new rows. Measure finds the widest child, clamps that width between
 * MinChildWidth and MaxChildWidth, derives the column and row counts, and reports the total
 * height. Arrange repeats the width calculation from the children's current desired sizes and
 * places each child left to right, then top to bottom. Every row takes its height from the first
 * child.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Garletor.AppStoreIntegration.Controls
{
    public class ResponsiveUniformGrid : Panel
    {
        public static readonly DependencyProperty MinChildWidthProperty =
            DependencyProperty.Register(nameof(MinChildWidth), typeof(double), typeof(ResponsiveUniformGrid), new PropertyMetadata(0.0));

        public static readonly DependencyProperty MaxChildWidthProperty =
            DependencyProperty.Register(nameof(MaxChildWidth), typeof(double), typeof(ResponsiveUniformGrid), new PropertyMetadata(Double.PositiveInfinity));

        public double MinChildWidth
        {
            get => (double)GetValue(MinChildWidthProperty);
            set => SetValue(MinChildWidthProperty, value);
        }

        public double MaxChildWidth
        {
            get => (double)GetValue(MaxChildWidthProperty);
            set => SetValue(MaxChildWidthProperty, value);
        }
        protected override Size MeasureOverride(Size availableSize)
        {
            // With unbounded height, the panel uses its last rendered height, falling back to
            // MinWidth when that height is zero.
            if (double.IsInfinity(availableSize.Height))
                availableSize.Height = this.ActualHeight > 0 ? this.ActualHeight : this.MinWidth;

            var count = InternalChildren.Count;
            if (count == 0)
                return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, availableSize.Height);

            var maxChildWidth = 0.0;
            foreach (UIElement child in InternalChildren)
            {
                // The first pass measures each child without limits to learn its natural width.
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                if (child.DesiredSize.Width > maxChildWidth)
                    maxChildWidth = child.DesiredSize.Width;
            }

            // For example, children 120 and 180 wide with MinChildWidth 150 and MaxChildWidth 200
            // give a cell width of 180.
            maxChildWidth = Math.Min(Math.Max(maxChildWidth, MinChildWidth), MaxChildWidth);

            // An unbounded width places every child in a single row.
            if (double.IsInfinity(availableSize.Width))
                availableSize.Width = maxChildWidth * count;

            // At least one column even when a child is wider than the panel. A width of 500 with
            // cells of 180 gives 2 columns, so 5 children need 3 rows.
            int columns = Math.Max(1, (int)(availableSize.Width / maxChildWidth));
            int rows = (int)Math.Ceiling(count / (double)columns);

            // Leftover width is spread across the columns: 500 / 2 gives slots 250 wide, wider
            // than the 180 cell.
            var slotWidth = availableSize.Width / columns;
            // Every row uses the first child's natural height, and all children are measured into
            // that height.
            var slotHeight = InternalChildren[0].DesiredSize.Height;

            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(slotWidth, slotHeight));
            }

            // The reported height is rows times slot height, for example 3 rows of 40 give 120.
            return new Size(availableSize.Width, slotHeight * rows);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            int count = InternalChildren.Count;
            if (count == 0)
                return finalSize;

            // Reads DesiredSize as left by the last Measure call, which used the slot-sized
            // constraint rather than infinity.
            double maxChildWidth = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (child.DesiredSize.Width > maxChildWidth)
                    maxChildWidth = child.DesiredSize.Width;
            }

            maxChildWidth = Math.Min(Math.Max(maxChildWidth, MinChildWidth), MaxChildWidth);

            // Uses finalSize rather than the measured width, so the column count follows the size
            // the parent actually grants.
            int columns = Math.Max(1, (int)(finalSize.Width / maxChildWidth));
            int rows = (int)Math.Ceiling(count / (double)columns);

            double slotWidth = finalSize.Width / columns;
            double slotHeight = InternalChildren[0].DesiredSize.Height;

            for (int i = 0; i < count; i++)
            {
                UIElement child = InternalChildren[i];
                // Row-major placement: with 3 columns, child 4 goes to row 1, column 1.
                int row = i / columns;
                int column = i % columns;
                var destinationChildSlot = new Rect(column * slotWidth, row * slotHeight, slotWidth, slotHeight);
                child.Arrange(destinationChildSlot);
            }

            return finalSize;
        }
    }
}
