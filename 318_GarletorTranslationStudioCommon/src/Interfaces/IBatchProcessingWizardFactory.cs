using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.Interfaces
{
	/// <summary>
	/// Factory for the batch processing wizard
	/// </summary>
	public interface IBatchProcessingWizardFactory
	{
		/// <summary>
		/// Creates a wizard bound to data already built by IBatchProcessingWizardDataBuilder.
		/// </summary>
		IWizard<IBatchProcessingSharedData> CreateBatchProcessingWizard(IBatchProcessingSharedData wizardData);
	}
}
