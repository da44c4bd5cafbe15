/*
 * Declares a single lookup that derives a flag-control LanguageWrapper from a workflow task
 * configuration.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
	public interface IWorkflowConverterHelper
	{
		Garletor.Platform.UI.FlagsControls.LanguageWrapper GetTaskConfigurationLanguage(Garletor.ApiClientSdk.StudioBFF.Models.Workflow.WorkflowTaskConfiguration configuration);
	}
}
