/*
 * Imports terminology of a given type, either from one file with an optional termbase definition,
 * or from several files with optional string properties.
 */
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITerminologyImport
	{
		void Import(TerminologyImportType importType, string importFile, string termbaseDefinition = null);
		void Import(TerminologyImportType importType, List<string> importFiles, Dictionary<string, string> importProperties = null);
	}
}
