using Garletor.TranslationResourcesApi.TB;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Interfaces
{
	public interface ILocalTermbaseSource
	{
		string FileName { get; }

		string Name { get; }
		
		string Description { get; }
		
		string Copyright { get; }

		IList<ILanguage> AllLanguages { get; }

		/// <summary>
		/// The field definition that is carried over to the cloud termbase.
		/// </summary>
		Definition Definition { get; }

		ITerminologyExport Provider { get; }
	}
}
