using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ICloudTermbaseGridViewModel
	{
		string Description { get; set; }
		string Copyright { get; set; }
		Definition FieldsDefinition { get; }
	}
}
