/*
 * Models a history entry whose type comes from its schema tag and whose content is a HistoryInfo
 * kept as text. The setter stores value.ToString() through PersistanceTag.Value, and the getter
 * parses Value with HistoryInfo.fromString, so both directions go through the string form.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using HistoryType = Garletor.MultiTerm.Client.TermEditing.mtix.constants.HistoryType;
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using AbstractMtixPersistanceLevel = Garletor.MultiTerm.Client.TermEditing.mtix.definition.AbstractMtixPersistanceLevel;
	using HistorySchemaTag = Garletor.MultiTerm.Client.TermEditing.mtix.schema.HistorySchemaTag;
    using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;

    /// <summary> GARLETOR MultiDictionary Server history definition.</summary>
	public class History : AbstractMtixPersistanceLevel
	{
		/// <summary> Constructs a new instance.</summary>
		public History(SchemaTag schemaTag)
			: this(schemaTag, null)
		{
		}
		
		/// <summary> Constructs a new instance.</summary>
		public History(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
		
		public virtual HistoryType HistoryType
		{
			get
			{
				// Throws InvalidCastException if this level was built with a schema tag that is
				// not a HistorySchemaTag.
				HistorySchemaTag _schemaTag = (HistorySchemaTag)SchemaTag;
				return _schemaTag.HistoryType;
			}
		}

		/// <summary>
		/// Left empty, so calling it on a history level does nothing.
		/// </summary>
		public override void  checkMultimediaField()
		{
			// multimedia fields not allowed for history
		}
		
		public virtual HistoryInfo HistoryInfo
		{
			set
			{
				// Setting null throws NullReferenceException on the ToString call.
				PersistanceTag.Value = value.ToString();
			}
			
			get
			{
                return HistoryInfo.fromString(Value);
			}
		}
		
		public override string Name
		{
			get
			{
				// Any type other than ORIGINATION is shown as a modification.
				if (HistoryType == HistoryType.ORIGINATION)
                    return StringResources.History_Creation;
				else
                    return StringResources.History_Modification;
			}
		}
	}
}
