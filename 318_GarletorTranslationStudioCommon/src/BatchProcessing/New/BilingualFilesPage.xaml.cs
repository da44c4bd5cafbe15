using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	/// <summary>
	/// The batch processing wizard's perfect match page (its view model is <see cref="BilingualFilesPageViewModel"/>).
	/// </summary>
	public partial class BilingualFilesPage : UserControl
	{
		public BilingualFilesPage()
		{
			InitializeComponent();
		}
	}
}
