namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
    using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;

    /// <summary>
    /// GARLETOR MultiDictionary Server entry level definition.
    /// The entry level contains a collection of fields and indexes that make up a terminology database.
    /// </summary>
    public class EntryLevel : AbstractPersistanceLevelWithIndexes
    {
        public EntryLevel(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        public EntryLevel(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }
        public override string Name
        {
            get
            {
                // Fixed display name; every entry level shows the same resource string.
                return StringResources.DefaultEntry;
            }
        }
        /// <summary>
        /// Only structural child changes or the entry's own value count; a modification inside a
        /// child index must show up in ModifiedChildrenStructure for the entry to be written.
        /// </summary>
        public override bool Modified
        {
            get
            {
                // Entry level always has indexes as child persistance levels. If this index is modified then the entry has to be
                // explicitly marked as modified, or it will never be written during a commit.
                return ModifiedChildrenStructure || ModifiedValue;
            }
        }

    }
}
