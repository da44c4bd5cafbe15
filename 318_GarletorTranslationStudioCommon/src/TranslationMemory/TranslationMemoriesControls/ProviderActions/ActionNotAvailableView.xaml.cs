/*
 * Code-behind for a WPF user control; construction only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions
{
	/// <summary>
	/// Interaction logic for ActionNotAvailableView.xaml
	/// </summary>
	public partial class ActionNotAvailableView : UserControl
	{
		public ActionNotAvailableView()
		{
			InitializeComponent();
		}
	}
}
