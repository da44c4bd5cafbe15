using System.Windows.Controls;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	/// <summary>
	/// The batch processing wizard's update from external review page (its view model is
	/// <see cref="UpdateFromExternalReviewPageViewModel"/>).
	/// </summary>
	public partial class UpdateFromExternalReviewPage : UserControl
	{
		public UpdateFromExternalReviewPage()
		{
			InitializeComponent();
		}
	}
}
