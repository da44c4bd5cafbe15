// Stand-in for Localization.Xliff.OM.Core.INoteContainer (XLIFF 2.0 object model): an element with notes.
using System.Collections.Generic;

namespace Localization.Xliff.OM.Core
{
	public interface INoteContainer
	{
		bool HasNotes { get; }

		IList<Note> Notes { get; }
	}
}
