using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Garletor.LCStudioIntegration.Common.UI
{
	/// <summary>
	/// Paints a hint text in grey at the left of a box, for the boxes with a placeholder.
	/// </summary>
	internal static class PlaceholderBrush
	{
		public static Brush Create(string placeholder)
		{
			var hint = new TextBlock { Text = placeholder ?? string.Empty, Foreground = Brushes.Gray, Margin = new Thickness(3, 1, 0, 0) };
			return new VisualBrush(hint) { AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Center, Stretch = Stretch.None };
		}
	}
}
