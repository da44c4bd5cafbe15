/*
 * Builds an MTIX definition by copying settings from an MtixDefinitionInfo object into a new
 * DefaultMtixDefinition. The constructor only hands the schema reader and persistance document to
 * the base reader. The MtixDefinitionInfo property must be set before createDefinition runs,
 * because createDefinition reads it without a null check and would throw NullReferenceException
 * otherwise.
 */
using System.Collections;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.io
{
	using Definition = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.Definition;
	using StringHelper = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util.StringHelper;
	using AbstractPersistanceReader = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io.AbstractPersistanceReader;
	using SchemaReader = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io.SchemaReader;
	using System.Xml;
    using Garletor.MultiTerm.Client.TermEditing.mtix.definition;

	/// <summary> MTIX file reader implementation.
	///
	/// </summary>
	public class MtixPersistanceReader : AbstractPersistanceReader
	{
		public MtixPersistanceReader(SchemaReader schemaReader, XmlDocument persistanceDocument)
			: base(schemaReader, persistanceDocument)
		{
		}
		
		/// <summary> Creates a new instance.
		///
		/// </summary>
        protected internal override Definition createDefinition()
        {
            DefaultMtixDefinition definition = new DefaultMtixDefinition();
            // A null array is skipped, so the definition keeps whatever list it starts with. A
            // non-null array is copied into a new ArrayList, so later changes to the array do not
            // reach the definition.
            string[] entryClasses = MtixDefinitionInfo.EntryClasses;
            if (entryClasses != null)
                definition.EntryClassList = new ArrayList(entryClasses);
            string[] entryClassIds = MtixDefinitionInfo.EntryClassIds;
            if (entryClassIds != null)
                definition.EntryClassIdList = new ArrayList(entryClassIds);
            string[] indexes = MtixDefinitionInfo.Indexes;
            if (indexes != null)
                definition.IndexList = new ArrayList(indexes);
            string[] writeIndexes = MtixDefinitionInfo.WriteIndexes;
            if (writeIndexes != null)
                definition.WriteIndexList = new ArrayList(writeIndexes);
            string[] removeIndexes = MtixDefinitionInfo.RemoveIndexes;
            if (removeIndexes != null)
                definition.RemoveIndexList = new ArrayList(removeIndexes);
            string[] bidiWriteIndexes = MtixDefinitionInfo.BidiWriteIndexes;
            if (bidiWriteIndexes != null)
                definition.BidiWriteIndexList = new ArrayList(bidiWriteIndexes);
            // Unlike the lists, these four settings are copied with no null test.
            definition.FullForm = MtixDefinitionInfo.FullForm;
            definition.EntryLevelRead = MtixDefinitionInfo.EntryLevelRead;
            definition.EntryLevelWrite = MtixDefinitionInfo.EntryLevelWrite;
            definition.ChangeEntryClass = MtixDefinitionInfo.ChangeEntryClass;
            return definition;
        }
		
		/// <summary> 
        /// The mtix definition info object.
		///
		/// </summary>
        public virtual MtixDefinitionInfo MtixDefinitionInfo
		{
			get
			{
				return this._mtixDefinitionInfo;
			}
			
			set
			{
				this._mtixDefinitionInfo = value;
			}
			
		}
		/// <summary>
		/// Backing field for MtixDefinitionInfo; it stays null until the setter is called.
		/// </summary>
		private MtixDefinitionInfo _mtixDefinitionInfo;
	}
}
