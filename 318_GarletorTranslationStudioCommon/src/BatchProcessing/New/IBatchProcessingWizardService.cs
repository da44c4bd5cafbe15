using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	/// <summary>
	/// What the batch processing wizard does when it finishes or is cancelled: a published project's server
	/// synchronization resumes, and a finished wizard announces that the project's files changed.
	/// </summary>
	public interface IBatchProcessingWizardService : IWizardBackendService
	{
	}
}
