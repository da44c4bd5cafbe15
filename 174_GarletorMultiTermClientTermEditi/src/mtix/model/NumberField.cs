using System;


namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using DrarovexException = Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception.DrarovexException;

	/// <summary> 
    /// Number field.
	///
	/// </summary>
	public class NumberField : Field
	{		
		/// <summary> 
        /// Creates a new Number/Field.
		/// </summary>
		/// <param name="schemaTag">The schema tag for this field.
		/// </param>
		public NumberField(SchemaTag schemaTag) : this(schemaTag, null)
		{
		}
		
		/// <summary> 
        /// Creates a new Number/Field.
		/// </summary>
		/// <param name="schemaTag">The schema tag for this field.</param>
		/// <param name="persistanceTag">The persistance tag for the number field.
		/// </param>
		public NumberField(SchemaTag schemaTag, PersistanceTag persistanceTag) : base(schemaTag, persistanceTag)
		{
		}
		
		/// <summary> 
        /// Gets or sets the Number Value.
		/// </summary>
		public int NumberValue
		{
			get
			{

                // An empty stored value makes Convert.ToInt32 throw FormatException, while null
                // yields 0.
                return System.Convert.ToInt32(Value);
			}

			set
			{

                Value = System.Convert.ToString(value);
			}
			
		}
		
		/// <summary> 
        /// Retrieves or sets the Value.
		/// </summary>
		public override string Value
		{
			get
			{
				return base.Value;
			}
			
			set
			{
				try
				{
					// Null or empty skips the check and is stored, which clears the number.
					if (!infrastructure.core.util.StringHelper.isEmpty(value))
						System.Convert.ToInt32(value);
				}
				catch (System.Exception e)
				{
					// Wraps the parse failure so callers see a single format error, and the stored
					// value stays unchanged.
					throw new DrarovexException(StringResources.NumberField_InvalidNumberFormat, e);
				}
				base.Value = value;
			}
			
		}
	}
}
