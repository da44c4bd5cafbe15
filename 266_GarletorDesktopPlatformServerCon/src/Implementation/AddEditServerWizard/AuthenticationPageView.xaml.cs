/*
 * WPF code-behind whose constructor only loads the control's XAML-declared layout.
 */
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard
{
	/// <summary>
	/// Interaction logic for AuthenticationPageView.xaml
	/// </summary>
	public partial class AuthenticationPageView : UserControl
	{
		public AuthenticationPageView()
		{
			// Named XAML elements stay null until this generated call loads the markup.
			InitializeComponent();
		}
	}
}
