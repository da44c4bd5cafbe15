using System.Collections;
using System.Xml;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io
{
	/// <summary>
	/// Reads the schema tags of an XML schema document: the root tag is made from the root element
	/// the subclass finds, and each tag makes its children from its own element.
	/// </summary>
	public abstract class AbstractSchemaReader : SchemaReader
	{
		private readonly XmlDocument _schemaDocument;
		private SchemaTag _root;

		protected internal AbstractSchemaReader(XmlDocument schemaDocument)
		{
			_schemaDocument = schemaDocument;
		}

		/// <summary>
		/// The schema tags one schema element stands for.
		/// </summary>
		protected internal abstract IList createSchemaTags(XmlElement element);

		/// <summary>
		/// The schema element of the root level.
		/// </summary>
		protected internal abstract XmlElement RootElement { get; }

		protected internal virtual XmlDocument SchemaDocument
		{
			get { return _schemaDocument; }
		}

		/// <summary>
		/// The first tag the root element stands for, made once.
		/// </summary>
		public virtual SchemaTag Root
		{
			get
			{
				if (_root == null)
				{
					XmlElement rootElement = RootElement;
					AbstractXmlSchemaTag root = (AbstractXmlSchemaTag)createSchemaTags(rootElement)[0];
					root.SchemaTagElement = rootElement;
					_root = root;
				}
				return _root;
			}
		}
	}
}
