/*
 * One language section of an entry, with a link back to its parent entry, its fields and its
 * terms.
 */
using System.Collections.Generic; 

namespace Garletor.Terminology.TerminologyProvider.Core 
{
	public interface IEntryLanguage : ILanguage 
	{
		IEntry ParentEntry { get; }
		IList<IEntryField> Fields { get; }
		IList<IEntryTerm> Terms { get; }
	}
}
