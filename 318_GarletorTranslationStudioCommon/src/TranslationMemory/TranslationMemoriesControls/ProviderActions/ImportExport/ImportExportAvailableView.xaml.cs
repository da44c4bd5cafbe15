/*
 * Code-behind for a WPF user control; construction only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport
{
	/// <summary>
	/// Interaction logic for ImportExportAvailableView.xaml
	/// </summary>
	public partial class ImportExportAvailableView : UserControl
	{
		public ImportExportAvailableView()
		{
			InitializeComponent();
		}
	}
}
