/*
 * Holds what is needed to create one cloud termbase from a local one; the internal setters let
 * only this assembly fill it, and the export provider stays internal.
 */
namespace Garletor.TranslationStudio.LanguageCloud.TermbaseMigrationWizard.Models
{
	using System.Collections.Generic;

	using Garletor.TranslationResourcesApi.TB;

	public class CloudTermbaseData
	{
		public string Name { get; internal set; }

		public string LocalPath { get; internal set; }

		public string Description { get; internal set; }

		public string Copyright { get; internal set; }

		public string LocationId { get; internal set; }

		public Definition Definition { get; internal set; }

		public ICollection<string> Languages { get; internal set; }

		internal ITerminologyExport Provider { get; set; }
	}
}
