using System;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using Definition = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.Definition;
	using AbstractMtixPersistanceLevel = Garletor.MultiTerm.Client.TermEditing.mtix.definition.AbstractMtixPersistanceLevel;
	using MtixDefinition = Garletor.MultiTerm.Client.TermEditing.mtix.definition.MtixDefinition;
	using StringHelper = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.util.StringHelper;

    /// <summary>
    /// GARLETOR MultiDictionary Server entry class.
    /// Initialized during mtix data load and not supplied as part of the mtix definition.
    /// </summary>
    public class EntryClass : AbstractMtixPersistanceLevel
	{
		public EntryClass(SchemaTag schemaTag)
			: this(schemaTag, null)
		{
		}
		
		public EntryClass(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
		
		/// <summary>
		/// Overridden as a no-op so no multimedia check is applied at this level.
		/// </summary>
		public override void  checkMultimediaField()
		{
			// multimedia fields not allowed for entry class
		}
		
		/// <summary> 
        /// Retrieves the Entry Class name.
		/// </summary>
		/// <returns>The Entry Class name.
		/// </returns>
		public int getEntryClass()
		{
            // The stored value must be an integer string; a non-numeric value makes
            // Convert.ToInt32 throw, while null yields 0.
            return System.Convert.ToInt32(Value);			
		}

		/// <summary> 
        /// Sets the Entry Class name.
		/// </summary>
		/// <param name="value">The Entry Class name.
		/// </param>
        public void setEntryClass(int value)
		{
            // Goes through Value so the normal persistance path records the change.
            Value = System.Convert.ToString(value);
		}

        public override string Name
        {
            get
            {
                return StringResources.SystemField_EntryClass;
            }
        }
        /// <summary>
        /// Local termbases carry no entry class, so reading is skipped and false is returned
        /// instead of delegating to the base reader.
        /// </summary>
        public override bool read(Definition definition)
        {
            // The cast assumes the definition was built by the MtiX reader; any other Definition
            // throws InvalidCastException.
            MtixDefinition _definition = (MtixDefinition)definition;
            if (_definition.LocalTermbase)
                return false;
            return base.read(definition);
        }
    }
}
