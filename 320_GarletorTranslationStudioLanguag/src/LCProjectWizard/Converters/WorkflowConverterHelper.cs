/*
 * Reads the language of a workflow task configuration. It returns a LanguageWrapper around the
 * scope value only when the configuration, its scope and the scope value are present and the scope
 * type is TargetLanguage. Anything else yields null.
 */
using Garletor.ApiClientSdk.StudioBFF.Models.Workflow;
using Garletor.Core.Globalization;
using Garletor.Platform.UI.FlagsControls;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.Converters
{
	public class WorkflowConverterHelper : IWorkflowConverterHelper
	{
		public LanguageWrapper GetTaskConfigurationLanguage(WorkflowTaskConfiguration configuration)
		{
			if (configuration == null
			    || configuration.Scope == null
			    || configuration.Scope.Value == null)
			{
				return null;
			}

			// only language scope types should be converted into LanguageWrapper
			if (configuration.Scope.Type.GetValueOrDefault() != ScopeType.TargetLanguage)
			{
				return null;
			}

			return new LanguageWrapper(new Language(configuration.Scope.Value));
		}
	}
}
