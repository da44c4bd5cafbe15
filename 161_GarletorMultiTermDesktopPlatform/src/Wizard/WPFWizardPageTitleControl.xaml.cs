using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Garletor.MultiTerm.Desktop.Platform.MVVM;

namespace Garletor.MultiTerm.Desktop.Platform.WPF.Wizard
{
	/// <summary>
	/// Interaction logic for WPFWizardPageTitleControl.xaml
	/// </summary>
	public partial class WPFWizardPageTitleControl : UserControl
	{
		#region Public routed properties

		//Dependency property bound to controls
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WPFWizardPageTitleControl));
		/// <summary>
		/// The registered name is "SubTitle", matching the CLR property and the XAML binding, even
		/// though the field is spelled Subtitle.
		/// </summary>
		public static readonly DependencyProperty SubtitleProperty = DependencyProperty.Register("SubTitle", typeof(string), typeof(WPFWizardPageTitleControl));
		public static readonly DependencyProperty TitleIconProperty = DependencyProperty.Register("TitleIcon", typeof (ImageSource), typeof (WPFWizardPageTitleControl));

		#endregion

        #region Public Properties

        /// <summary>
        /// Returns the value for the wizard page <see cref="WPFWizardPageTitleControl"/> title.
        /// </summary>
        public string Title
		{
			get { return (string) GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		/// <summary>
		/// Returns the value for the wizard page <see cref="WPFWizardPageTitleControl"/> subtitle.
		/// </summary>
		public string SubTitle
		{
			get { return (string)GetValue(SubtitleProperty); }
			set { SetValue(SubtitleProperty, value); }
		}

		private Icon _titleIcon;

		/// <summary>
		/// Returns the value for the wizard page <see cref="WPFWizardPageTitleControl"/> icon.
		/// </summary>
		public Icon TitleIcon
		{
			// The dependency property is registered as ImageSource, so the
			// System.Drawing.Icon is converted to a bitmap source before SetValue; the XAML binding reads
			// the registered property directly.
			get { return _titleIcon; }
			set
			{
				_titleIcon = value;
				SetValue(TitleIconProperty, value == null ? null : System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(value.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()));
			}
		}
		#endregion

		/// <summary>
		/// Title, SubTitle and TitleIcon are read by the template through a RelativeSource binding
		/// to this control, so they do not depend on the DataContext.
		/// </summary>
		public WPFWizardPageTitleControl ()
		{
			InitializeComponent();
		}
	}
}
