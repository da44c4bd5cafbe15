/*
 * Adds to a terminology provider: import, export, a term count, a list of entry IDs, adding and
 * updating entries, and paged entry reading. A second interface holds the default termbase folder.
 */
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.TranslationResourcesApi.TB
{
	public interface IFileBasedTerminologyProvider : ITerminologyProvider, ITerminologyImport, ITerminologyExport, ITermbaseMetrics
	{
		List<int> GetEntriesIDs();

		int AddEntry(Entry entry);

		void UpdateEntry(Entry entry);

		List<Entry> GetEntries(int lastSeenId=0, int pageSize=200);
	}

	public interface IFileBasedTerminologyProviderDefaultPath
	{
		string DefaultTermbasesLocation { get; set; }
	}
}
