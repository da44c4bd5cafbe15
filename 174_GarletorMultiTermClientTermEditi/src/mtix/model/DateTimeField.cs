namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using MtDate = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.MtDate;

    /// <summary> 
    /// Date/Time field.
    ///
    /// </summary>
	public class DateTimeField : Field
	{		
		/// <summary> 
        /// Creates a new Date/Time field.
		/// </summary>
		/// <param name="schemaTag">The schema tag for this field.
		/// </param>
		public DateTimeField(SchemaTag schemaTag):this(schemaTag, null)
		{
		}
		
		/// <summary> 
        /// Creates a new Date/Time field.
		/// </summary>
		/// <param name="schemaTag">The schema tag for this field.</param>
		/// <param name="persistanceTag">The persistance tag for the Date/Time field.
		/// </param>
		public DateTimeField(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
		
		/// <summary> 
        /// Gets or sets the Date/Time field Date.
		/// </summary>
		public MtDate Date
		{
			get
			{
				// Parses the stored string on every read, so an empty value reaches MtDate.asDate
				// as it stands.
				return MtDate.asDate(Value);
			}
			set
			{
				// The setter path runs the Value validation below, so a date round-trips through
				// its string form.
				Value = value.ToString();
			}
		}
		
		/// <summary> 
        /// Gets or sets the Date/Time Value.
		/// </summary>
		public override string Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Parse only to validate: an unparseable date is rejected here before it reaches
				// the stored value, while null or empty clears the field without parsing.
				if (!infrastructure.core.util.StringHelper.isEmpty(value))
					infrastructure.core.MtDate.asDate(value);
				base.Value = value;
			}
		}
	}
}
