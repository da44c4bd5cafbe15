namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using FieldSchemaTag = Garletor.MultiTerm.Client.TermEditing.mtix.schema.FieldSchemaTag;
    using Garletor.MultiTerm.Client.TermEditing.mtix.definition;

    /// <summary>
    /// GARLETOR MultiDictionary Server field definition.
    /// MtiX fields can contain other fields, in this case these values are always included on the same level. e.g. "description2;bitmap";
    /// </summary>
	public class Field : AbstractPersistanceLevelWithFields
	{
		public Field(SchemaTag schemaTag) : this(schemaTag, null)
		{
		}
		
		public Field(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}

        public override string Name
        {
            get
            {
                // Assumes every field is created with a FieldSchemaTag; any other schema tag
                // throws InvalidCastException.
                FieldSchemaTag _schemaTag = (FieldSchemaTag)SchemaTag;
                return _schemaTag.FieldName;
            }
        }
	}
}
