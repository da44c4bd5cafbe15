using System;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using PersistanceTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.PersistanceTag;
    using System.Xml;
    using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;

    /// <summary>
    /// The GARLETOR MultiDictionary Server multimedia field definition. 
    /// </summary>
    public class MultimediaField : Field
    {
        public MultimediaField(SchemaTag schemaTag)
            : this(schemaTag, null)
        {
        }

        public MultimediaField(SchemaTag schemaTag, PersistanceTag persistanceTag)
            : base(schemaTag, persistanceTag)
        {
        }

        /// <summary> 
        /// Sets the required MultiDictionary Server multimedia flag "multimedia=-1", by setting the attribute in the persistance tag corresponding to this multimedia field.
        /// This method should be called explicitly in the client to mark multimedia fields as modified, especially if the multimedia information 
        /// is stored as part of the value.
        /// </summary>
        public virtual void setMultimediaFlag()
        {
            // Any failure, such as a tag that is not a DefaultPersistanceTag, is swallowed and the
            // flag is simply not set.
            try
            {
                DefaultPersistanceTag persistanceTag = (DefaultPersistanceTag)PersistanceTag;
                XmlElement element = (XmlElement)persistanceTag.XmlNode;
                // XmlElement.GetAttribute returns an empty string when the attribute is absent, so
                // the empty check is what detects a missing flag; an existing value is never
                // overwritten.
                if (element.GetAttribute("multimedia") == null || element.GetAttribute("multimedia").Equals(""))
                {
                    element.SetAttribute("multimedia", "-1");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
