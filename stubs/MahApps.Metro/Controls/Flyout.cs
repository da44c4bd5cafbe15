// Stand-in for MahApps.Metro.Controls.Flyout (MahApps.Metro): a panel shown over a window's edge while IsOpen.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
	public class Flyout : HeaderedContentControl
	{
		/// <summary>
		/// Opening or closing only switches Visibility here, with no animation, unlike MahApps,
		/// whose fly-out slides in from its edge.
		/// </summary>
		public static readonly DependencyProperty IsOpenProperty =
			DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(Flyout),
				new PropertyMetadata(false, (d, e) => ((Flyout)d).Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed));

		public static readonly DependencyProperty PositionProperty =
			DependencyProperty.Register(nameof(Position), typeof(Position), typeof(Flyout),
				new PropertyMetadata(Position.Left, (d, e) => ((Flyout)d).Place()));

		public Flyout()
		{
			Visibility = Visibility.Collapsed;
			Place();
		}

		public bool IsOpen
		{
			get => (bool)GetValue(IsOpenProperty);
			set => SetValue(IsOpenProperty, value);
		}

		public Position Position
		{
			get => (Position)GetValue(PositionProperty);
			set => SetValue(PositionProperty, value);
		}

		private void Place()
		{
			HorizontalAlignment = Position == Position.Left ? HorizontalAlignment.Left
				: Position == Position.Right ? HorizontalAlignment.Right : HorizontalAlignment.Stretch;
			VerticalAlignment = Position == Position.Top ? VerticalAlignment.Top
				: Position == Position.Bottom ? VerticalAlignment.Bottom : VerticalAlignment.Stretch;
		}
	}
}
