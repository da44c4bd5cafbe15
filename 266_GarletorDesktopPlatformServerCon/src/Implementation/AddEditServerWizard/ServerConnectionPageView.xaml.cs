/*
 * WPF code-behind whose constructor only builds the visual tree declared in its XAML.
 */
using System.Windows.Controls;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Implementation.AddEditServerWizard
{
	/// <summary>
	/// Interaction logic for ServerConnectionPageView.xaml
	/// </summary>
	public partial class ServerConnectionPageView : UserControl
	{
		public ServerConnectionPageView()
		{
			// Code that reads named elements must come after this call, or it finds them null.
			InitializeComponent();
		}
	}
}
