/*
 * Code-behind for a WPF user control; construction only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls.ProviderActions.ImportExport
{
	/// <summary>
	/// Interaction logic for ImportExportView.xaml
	/// </summary>
	public partial class ImportExportView : UserControl
	{
		public ImportExportView()
		{
			InitializeComponent();
		}
	}
}
