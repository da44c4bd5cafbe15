/*
 * Extends IDefinition with what an entry structure allows: entry classes and their ids, indexes,
 * and the subsets that are writable, removable or in BidiWriteIndexes. It also adds flags for
 * entry-level read and write, class changes, full form and local termbase.
 */
using System.Collections;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Model;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Mtix.Definition
{
    /// <summary>
    /// How to integrate a definition of new entry structure for use in the viewer
    /// </summary>
    public interface IMtixDefinition : IDefinition
    {
        IList EntryClasses{get;}
        IList EntryClassIds{get;}
        IList Indexes{get;}
        IList WriteIndexes{get;}
        IList BidiWriteIndexes{get;}
        IList RemoveIndexes{get;}

        bool ChangeEntryClass { get; }
        bool EntryLevelRead { get; }
        bool EntryLevelWrite { get; }
        bool FullForm { get; }
        bool LocalTermbase { get; }
        bool isWritableIndex(Index index);
        bool isRemovableIndex(Index index);
        /// <summary>
        /// The three set methods return void, so any effect they have stays in the definition's own
        /// state.
        /// </summary>
        void setNonWriteableIndexesReadOnly();
        void setRemovableIndexes();
        void setBidiIndexes();
    }
}
