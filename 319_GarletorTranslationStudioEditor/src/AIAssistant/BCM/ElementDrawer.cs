/*
 * Builds the WPF elements that BCMSegmentDrawer places inline: tag shapes, framed terms, lock
 * icons and comment runs. Every call creates new elements and brushes, so results can be added to
 * a document without sharing parents. Tag and term widths come from MeasureString, which formats
 * the text with the text block's own typeface, size and DPI, so the shapes grow with the displayed
 * text.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.Editor.AIAssistant.BCM
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class ElementDrawer : IElementDrawer
    {
        /// <summary>
        /// Opening and closing tags are a Path outline stretched behind the text. Standalone tags
        /// get no path data and instead colour the outer border as a plain rectangle. The outer
        /// border's height equals the font size, while the text is two points smaller.
        /// </summary>
        public Border DrawTag(string displayText, TagType tagType, Color background, double fontSize)
        {
            Color borderColor = Colors.Black;
            var hillBorder = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Transparent),
                BorderThickness = new Thickness(0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 0),
                Height = fontSize
            };

            var tagGrid = new Grid();

            var textBlock = new TextBlock
            {
                Foreground = new SolidColorBrush(Colors.White),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                TextAlignment = TextAlignment.Center,
                Padding = new Thickness(2, 0, 2, 0),
                FontFamily = new FontFamily("Arial Unicode MS"),
                FontSize = fontSize - 2,
                ToolTip = displayText
            };

            var pathTag = new Path
            {
                Stroke = new SolidColorBrush(borderColor),
                StrokeThickness = 0.5,
                Stretch = Stretch.UniformToFill,
                Fill = new SolidColorBrush(background),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            tagGrid.Children.Add(pathTag);
            tagGrid.Children.Add(textBlock);

            textBlock.Text = displayText;

            switch (tagType)
            {
                case TagType.Opening:
                    // The outline has a flat left edge and a point on the right, running from
                    // (0,10) out to (22,30) and back, so the text is left-aligned away from the
                    // point.
                    pathTag.Data = Geometry.Parse("m0,10 l2,0 l20,20 l-20,20 l-2,0 l0,-40");
                    textBlock.TextAlignment = TextAlignment.Left;
                    break;
                case TagType.Closing:
                    // Mirror shape with the point on the left at (0,20), so the text is
                    // right-aligned.
                    pathTag.Data = Geometry.Parse("m0,20 l20,-20 l2,0 l0,40 l-2,0 l-20,-20");
                    textBlock.TextAlignment = TextAlignment.Right;
                    break;
                default:
                    hillBorder.BorderBrush = new SolidColorBrush(borderColor);
                    hillBorder.BorderThickness = new Thickness(0.5);
                    hillBorder.Background = new SolidColorBrush(background);
                    break;
            }

            Size size = MeasureString(textBlock);

            // Adds ten units beyond the measured text width, so a label 20 wide gets a path 30
            // wide, and UniformToFill scales the outline into that space.
            pathTag.Width = size.Width + 10;
            hillBorder.Child = tagGrid;

            return hillBorder;
        }

        /// <summary>
        /// Frames a term with a green top line and short green ticks at both ends, like a bracket
        /// over the text. The foreground passed in carries the locked or revision colour.
        /// </summary>
        public Border GetTermBorder(string text, Color foreground, double fontSize)
        {
            var termBorder = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Green),
                BorderThickness = new Thickness(0, 1, 0, 0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Stretch,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
            };

            var textBlock = new TextBlock
            {
                Text = text,
                Foreground = new SolidColorBrush(foreground),
                Background = new SolidColorBrush(Colors.Transparent),
                FontFamily = new FontFamily("Arial Unicode MS"),
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 0),
                VerticalAlignment = VerticalAlignment.Stretch,
                FontSize = fontSize
            };

            var grid = new Grid
            {
                Margin = new Thickness(0),
                VerticalAlignment = VerticalAlignment.Stretch
            };

            var leftLine = new Path
            {
                Stroke = new SolidColorBrush(Colors.Green),
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Left,
                VerticalAlignment = VerticalAlignment.Top
            };

            var rightLine = new Path
            {
                Stroke = new SolidColorBrush(Colors.Green),
                StrokeThickness = 2,
                Fill = new SolidColorBrush(Colors.Transparent),
                HorizontalAlignment = HorizontalAlignment.Right,
                VerticalAlignment = VerticalAlignment.Top
            };

            grid.Children.Add(leftLine);
            grid.Children.Add(rightLine);

            Size size = MeasureString(textBlock);
            // Each tick is a 2-unit vertical stroke down from the top, and the left tick sits at
            // x=1.
            leftLine.Data = Geometry.Parse("m1,0 l0,2");

            // The right tick sits one unit inside the measured width, truncated to a whole number,
            // so a width of 37.6 puts it at x=36.
            double rightRounded = Math.Truncate(size.Width - 1);
            rightLine.Data = Geometry.Parse($"m{rightRounded},0 l0,2");
            leftLine.Width = size.Width;
            rightLine.Width = size.Width;

            // The text block is added after the lines, so it is drawn above them in the grid.
            grid.Children.Add(textBlock);
            termBorder.Child = grid;

            return termBorder;
        }

        /// <summary>
        /// Uses a fixed 16-unit height whatever the font size. Nearest-neighbour scaling and
        /// aliased edges keep the icon's pixels crisp when it is resized.
        /// </summary>
        public Border DrawLock()
        {
            var hillBorder = new Border
            {
                BorderBrush = new SolidColorBrush(Colors.Transparent),
                BorderThickness = new Thickness(0),
                Background = new SolidColorBrush(Colors.Transparent),
                VerticalAlignment = VerticalAlignment.Center,
                Margin = new Thickness(0, 0, 0, 0),
                Height = 16
            };

            var lockGrid = new Grid();

            var image = new System.Windows.Controls.Image();
            RenderOptions.SetBitmapScalingMode(image, BitmapScalingMode.NearestNeighbor);
            RenderOptions.SetEdgeMode(image, EdgeMode.Aliased);
            image.Source = ImageResources.Lock.ToImageSource();

            lockGrid.Children.Add(image);
            hillBorder.Child = lockGrid;

            return hillBorder;
        }

        /// <summary>
        /// Combined with the 4-point reduction in BCMSegmentDrawer, an editor maximum of 16 gives
        /// comment text of 11.5, unless the span's own size is above 12.
        /// </summary>
        public Run DrawComment(string text, double spanSize)
        {
            // the comment should be slightly smaller than the rest of the translation text
            double fontSize = spanSize - 0.5;

            return new Run
            {
                Text = text,
                Foreground = new SolidColorBrush(Colors.Gray),
                FontWeight = FontWeights.Normal,
                FontSize = fontSize
            };
        }

        /// <summary>
        /// Measures at the text block's current DPI, so the widths follow the rendered size.
        /// Brushes.Black is required by the constructor and does not affect the size.
        /// </summary>
        private Size MeasureString(TextBlock textBlock)
        {
            var formattedText = new FormattedText(
                textBlock.Text,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize,
                Brushes.Black,
                new NumberSubstitution(),
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

            return new Size(formattedText.Width, formattedText.Height);
        }
    }
}
