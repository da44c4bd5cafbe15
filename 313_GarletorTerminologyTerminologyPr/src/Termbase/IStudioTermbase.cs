/*
 * Declares entry-level access to a termbase: listing entry IDs, adding and updating entries, and
 * reading entries page by page.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Terminology.TerminologyProvider.Core.Termbase
{
	public interface IStudioTermbase
	{
		List<int> GetEntriesIDs();
		int AddEntry(Entry entry);
		void UpdateEntry(Entry entry);
		List<Entry> GetEntries(int lastSeenId = 0, int pageSize = 200);
	}
}
