using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View.Expanders
{
	/// <summary>
	/// Interaction logic for WorldServerAttributesView.xaml
	/// </summary>
	public partial class WorldServerAttributesView : UserControl
	{
		public WorldServerAttributesView()
		{
			// Builds the visual tree declared in the XAML; bindings depend on it.
			this.InitializeComponent();
		}
	}
}
