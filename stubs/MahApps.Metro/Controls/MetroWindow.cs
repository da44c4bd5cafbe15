// Stand-in for MahApps.Metro.Controls.MetroWindow (MahApps.Metro): a window that also shows fly-out panels over its
// content.
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
	public class MetroWindow : Window
	{
		public static readonly DependencyProperty FlyoutsProperty =
			DependencyProperty.Register(nameof(Flyouts), typeof(FlyoutsControl), typeof(MetroWindow),
				new PropertyMetadata(null, (d, e) => ((MetroWindow)d).Arrange((FlyoutsControl)e.OldValue)));

		private readonly Grid _root = new Grid();
		private readonly ContentPresenter _content = new ContentPresenter();

		public MetroWindow()
		{
			_root.Children.Add(_content);
		}

		public FlyoutsControl Flyouts
		{
			get => (FlyoutsControl)GetValue(FlyoutsProperty);
			set => SetValue(FlyoutsProperty, value);
		}

		/// <summary>
		/// The window shows a grid holding the content and, above it, the fly-outs.
		/// </summary>
		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			if (ReferenceEquals(newContent, _root))
			{
				return;
			}
			Content = _root;
			_content.Content = newContent;
		}

		private void Arrange(FlyoutsControl oldFlyouts)
		{
			if (oldFlyouts != null)
			{
				_root.Children.Remove(oldFlyouts);
			}
			if (Flyouts != null)
			{
				_root.Children.Add(Flyouts);
			}
			if (!ReferenceEquals(Content, _root))
			{
				var content = Content;
				Content = _root;
				_content.Content = content;
			}
		}
	}
}
