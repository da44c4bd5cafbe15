namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
    using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
    using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;

    /// <summary> Picklist field.</summary>
    public class PicklistField : Field
    {
        /// <summary> 
        /// Creates a new Picklist field.
        /// </summary>
        /// <param name="schemaTag">The schema tag for this field.
        /// </param>
        public PicklistField(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        /// <summary> 
        /// Creates a new Picklist field.
        /// </summary>
        /// <param name="schemaTag">The schema tag for this field.</param>
        /// <param name="persistanceTag">The persistance tag for the Picklist field.
        /// </param>
        public PicklistField(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }

        /// <summary>
        /// Split on the characters of this string, so both the backslash and the pipe separate
        /// values; "a|b" gives ["a","b"].
        /// </summary>
        private const string MULTI_SELECTION_SEPARATOR = "\\|";

        /// <summary> 
        /// Retrieves the selected picklist values.
        /// </summary>
        public string[] Values
        {
            get
            {
                // A null Value throws NullReferenceException; an empty one gives a single empty
                // element.
                return Value.Split(MULTI_SELECTION_SEPARATOR.ToCharArray());
            }
        }
    }
}
