using System.Collections.Generic;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    /// <summary>
    /// Entry index containing all the terms
    /// </summary>
    public interface IEntryIndex : IIndex
    {
        /// <summary>
        /// Back reference to the entry that owns this language index.
        /// </summary>
        IEntry ParentEntry { get; }

        IList<IEntryField> Fields { get; }
        IList<IEntryTerm> Terms { get; }
        /// <summary>
        /// Not nullable here, unlike the definition index flag.
        /// </summary>
        bool IsBidirectional { get; }
    }
}
