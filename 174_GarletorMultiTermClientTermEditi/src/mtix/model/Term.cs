namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;

    /// <summary>
    /// GARLETOR MultiDictionary Server term level definition.
    /// A term level contains a collection of fields.
    /// </summary>
    public class Term : AbstractPersistanceLevelWithFields
    {
        public Term(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        public Term(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }

        /// <summary> 
        /// Retrieves the term string.
        /// </summary>
        /// <returns>The string of the term.</returns>
        public string getTerm()
        {
            // The term string is the level's own Value.
            return Value;
        }

        /// <summary> 
        /// Sets the term string.
        /// </summary>
        /// <param name="term">The string of the term.</param>
        public void setTerm(string term)
        {
            // Setting goes through Value so the change is tracked like any other level value.
            Value = term;
        }

        public override string Name
        {
            get
            {
                // Fixed display name shared by all terms.
                return StringResources.DefaultTerm;
            }
        }
    }
}
