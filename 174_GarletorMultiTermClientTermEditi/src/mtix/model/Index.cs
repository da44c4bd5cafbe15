/*
 * Represents an index level whose locale and name come from its IndexSchemaTag and whose bidi flag
 * is an attribute on the XML element behind its persistance tag. Bidi reads and writes that
 * element directly, so a change is visible in the XML at once. Locale and Name only read the
 * schema tag.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
	using DefaultPersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.DefaultPersistanceTag;
	using IndexSchemaTag = Garletor.MultiTerm.Client.TermEditing.mtix.schema.IndexSchemaTag;
	using Garletor.MultiTerm.Client.TermEditing.mtix.definition;
	using System.Xml;

    /// <summary>
    /// GARLETOR MultiDictionary Server index/concept level.
    /// The index or concept level contains a collection of terms. 
    /// </summary>
    public class Index : AbstractPersistanceLevelWithTerms
    {
        /// <summary>
        /// The attribute name, and the only value that counts as set. Comparison is exact and
        /// case-sensitive, so bidi="True" or bidi="1" reads as false.
        /// </summary>
        public const string BIDI_ATTRIBUTE = "bidi";
        public const string BIDI_TRUE_VALUE = "true";

        /// <summary> 
        /// Creates a new Index/Concept level.
        /// </summary>
        public Index(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        public Index(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }

        /// <summary> 
        /// Retrieves the locale id of the Index/Concept level.
        /// </summary>
        /// <returns>The locale id of the Index/Concept level.</returns>
        public string Locale
        {
            get
            {
                // Throws InvalidCastException if the schema tag is not an IndexSchemaTag.
                IndexSchemaTag _schemaTag = (IndexSchemaTag)SchemaTag;
                return _schemaTag.IndexLocale;
            }
        }
        public override string Name
        {
            get
            {
                IndexSchemaTag _schemaTag = (IndexSchemaTag)SchemaTag;
                return _schemaTag.IndexName;
            }
        }
        public virtual bool Bidi
        {
            get
            {
                // The persistance tag must be a DefaultPersistanceTag whose XmlNode is an
                // XmlElement, or these casts throw.
                DefaultPersistanceTag persistanceTag = (DefaultPersistanceTag)PersistanceTag;
                XmlElement element = (XmlElement)persistanceTag.XmlNode;
                // Example: bidi="true" gives true. A missing attribute or bidi="false" gives
                // false.
                return element.HasAttribute(BIDI_ATTRIBUTE) && element.GetAttribute(BIDI_ATTRIBUTE) == BIDI_TRUE_VALUE;
            }
            set
            {
                DefaultPersistanceTag persistanceTag = (DefaultPersistanceTag)PersistanceTag;
                XmlElement element = (XmlElement)persistanceTag.XmlNode;
                // True writes bidi="true". False removes the attribute instead of writing "false",
                // so a cleared flag leaves no trace in the XML.
                if (value)
                {
                    element.SetAttribute(BIDI_ATTRIBUTE, BIDI_TRUE_VALUE);
                }
                else
                {
                    if (element.HasAttribute(BIDI_ATTRIBUTE))
                    {
                        element.RemoveAttribute(BIDI_ATTRIBUTE);
                    }
                }
            }
        }
    }
}
