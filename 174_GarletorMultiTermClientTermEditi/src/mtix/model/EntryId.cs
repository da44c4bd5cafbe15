using System;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using Definition = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.Definition;
	using AbstractMtixPersistanceLevel = Garletor.MultiTerm.Client.TermEditing.mtix.definition.AbstractMtixPersistanceLevel;
	using MtixDefinition = Garletor.MultiTerm.Client.TermEditing.mtix.definition.MtixDefinition;

    /// <summary>
    /// MtiX entry id.
    /// Initialized during mtix data load and not supplied as part of the mtix definition.
    /// </summary>
    public class EntryId : AbstractMtixPersistanceLevel
	{		
		public EntryId(SchemaTag schemaTag)
			: this(schemaTag, null)
		{
		}
		
		public EntryId(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
		
		/// <summary>
		/// Overridden as a no-op so no multimedia check is applied to the id.
		/// </summary>
		public override void  checkMultimediaField()
		{
			// multimedia fields not allowed for entry id
		}
		
		/// <summary> 
        /// Retrieves the Entry Id.
		/// </summary>
		/// <returns>The Entry Id.
		/// </returns>
		public int getEntryId()
		{

            // Convert.ToInt32 throws on a non-numeric value and returns 0 for null.
            return System.Convert.ToInt32(Value);
		}

        public override string Name
        {
            get
            {
                // Display name is a fixed resource, not taken from the schema.
                return StringResources.EntryIdField_EntryId;
            }
        }
    }
}
