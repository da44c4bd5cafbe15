/*
 * Wraps a wizard page header with a title, a subtitle and an icon, each backed by a dependency
 * property so the XAML can bind to it. The icon is taken as a System.Drawing Icon and converted to
 * a WPF ImageSource for display.
 */
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Garletor.Platform.UI.Wizard
{
	/// <summary>
	/// Interaction logic for WPFWizardPageTitleControl.xaml
	/// </summary>
	public partial class WPFWizardPageTitleControl
	{
		public WPFWizardPageTitleControl()
		{
			InitializeComponent();
		}

		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(string), typeof(WPFWizardPageTitleControl));

		/// <summary>
		/// The registered name is "SubTitle", which matches the CLR property name, not the field
		/// name.
		/// </summary>
		public static readonly DependencyProperty SubtitleProperty =
			DependencyProperty.Register("SubTitle", typeof(string), typeof(WPFWizardPageTitleControl));

		public static readonly DependencyProperty TitleIconProperty =
			DependencyProperty.Register("TitleIcon", typeof(ImageSource), typeof(WPFWizardPageTitleControl));

		public string Title
		{
			get { return (string)GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public string SubTitle
		{
			get { return (string)GetValue(SubtitleProperty); }
			set { SetValue(SubtitleProperty, value); }
		}

		/// <summary>
		/// Holds the Icon exactly as it was set; the dependency property holds only the converted
		/// bitmap.
		/// </summary>
		private Icon _titleIcon;

		public Icon TitleIcon
		{
			get { return _titleIcon; }
			set
			{
				_titleIcon = value;
				// A null icon clears the image. Setting TitleIconProperty directly leaves
				// _titleIcon unchanged, so the getter would not reflect it.
				SetValue(TitleIconProperty, value == null ? null : System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(value.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()));
			}
		}
	}
}
