/*
 * Adapts the shared schema reader to MTIX by giving tag creation to MtixSchemaTagFactory and root
 * lookup to MtixSchemaHelper.
 */
using System.Collections;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.io
{
	using AbstractSchemaReader = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io.AbstractSchemaReader;
	using SchemaTag = Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.SchemaTag;
	using System.Xml;
    using Garletor.MultiTerm.Client.TermEditing.mtix.schema;

	/// <summary> MtiX schema reader implementation.</summary>
	public class MtixSchemaReader : AbstractSchemaReader
	{
		/// <summary>Constructs a new instance.</summary>
		public MtixSchemaReader(XmlDocument schemaDocument)
			: base(schemaDocument)
		{
		}
		
		protected internal override System.Collections.IList createSchemaTags(XmlElement element)
		{
			// The factory's list is returned as is, with no filtering here.
			return MtixSchemaTagFactory.createInstances(element);
		}
		
		/// <summary> The xml root element.</summary>
        protected internal override System.Xml.XmlElement RootElement
		{
			get
			{
				// Looked up again from SchemaDocument on every access rather than cached.
				return MtixSchemaHelper.getRootElement(SchemaDocument);
			}
			
		}
	}
}
