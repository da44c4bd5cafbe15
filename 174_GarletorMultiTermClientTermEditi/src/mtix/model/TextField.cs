namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;

	/// <summary> GARLETOR MultiDictionary Server text field definition.</summary>
	public class TextField : RefContainer
	{
		/// <summary>Constructs a new text field instance.</summary>
		public TextField(SchemaTag schemaTag)
			: this(schemaTag, null)
		{
		}
		
		/// <summary>Constructs a new text field instance.</summary>
		public TextField(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
	}
}
