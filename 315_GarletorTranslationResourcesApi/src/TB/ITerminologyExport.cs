/*
 * Exports terminology in a given format to a path. A second overload also takes export properties
 * as string pairs.
 */
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB
{
	public interface ITerminologyExport
	{
		void Export(TerminologyExportType exportFormatType, string path);
		void Export(TerminologyExportType exportFormatType, string path, Dictionary<string, string> exportProperties);
	}
}
