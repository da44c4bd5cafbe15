/*
 * Reads a local terminology provider's name, description, definition and languages once, at
 * construction, into a read-only snapshot of one local termbase.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models
{
	using System.Collections.Generic;

	using LanguageCloud.TermbaseMigrationWizard.Interfaces;

	using Garletor.TranslationResourcesApi.TB;

	public class LocalTermbaseSource : ILocalTermbaseSource
	{
		public LocalTermbaseSource(string filePath, ITerminologyProvider provider)
		{
			// The as cast gives null, not an exception, when the provider cannot export, but a
			// null provider throws on provider.Name below.
			Provider = provider as ITerminologyExport;
			FileName = filePath;
			Name = provider.Name;
			Description = provider.Description;
			Copyright = string.Empty;
			Definition = provider.Definition;
			AllLanguages = provider.GetLanguages();
		}

		public string FileName { get; }

		public string Name { get; }

		public string Description { get; internal set; }

		public string Copyright { get; internal set; }

		public Definition Definition { get; }

		public IList<ILanguage> AllLanguages { get; }

		public ITerminologyExport Provider { get; }
	}
}
