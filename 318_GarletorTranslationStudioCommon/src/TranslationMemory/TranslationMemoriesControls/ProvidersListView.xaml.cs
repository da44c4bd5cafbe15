/*
 * Code-behind for the providers list view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControls
{
	public partial class ProvidersListView : UserControl
	{
		public ProvidersListView()
		{
			InitializeComponent();
		}
	}
}
