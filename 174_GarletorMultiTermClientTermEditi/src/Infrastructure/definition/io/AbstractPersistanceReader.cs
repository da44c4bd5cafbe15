using System.Xml;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema.xml;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io
{
	/// <summary>
	/// Reads an XML document into a definition: the document element becomes the root level of the
	/// schema's root tag, and each level reads its children through their schema tags.
	/// </summary>
	public abstract class AbstractPersistanceReader : PersistanceReader
	{
		private readonly SchemaReader _schemaReader;
		private readonly XmlDocument _persistanceDocument;

		protected internal AbstractPersistanceReader(SchemaReader schemaReader, XmlDocument persistanceDocument)
		{
			_schemaReader = schemaReader;
			_persistanceDocument = persistanceDocument;
		}

		/// <summary>
		/// The empty definition the levels are read into.
		/// </summary>
		protected internal abstract Definition createDefinition();

		public virtual SchemaReader SchemaReader
		{
			get { return _schemaReader; }
		}

		protected internal virtual XmlDocument PersistanceDocument
		{
			get { return _persistanceDocument; }
		}

		/// <summary>
		/// Throws DrarovexException when the document element is not of the root tag or cannot be
		/// read.
		/// </summary>
		public virtual Definition read()
		{
			AbstractXmlSchemaTag rootSchemaTag = (AbstractXmlSchemaTag)_schemaReader.Root;
			XmlElement rootElement = _persistanceDocument.DocumentElement;
			if (rootElement == null || !rootSchemaTag.isSchemaTagOf(rootElement))
			{
				throw new DrarovexException(StringResources.DefaultPersistanceTag_PersistanceError);
			}

			DefaultXmlPersistanceRoot persistanceRoot = new DefaultXmlPersistanceRoot();
			PersistanceTag rootTag = rootSchemaTag.createPersistanceTag(rootElement, persistanceRoot);
			persistanceRoot.Root = rootTag;

			Definition definition = createDefinition();
			PersistanceLevel rootLevel = rootSchemaTag.createPersistanceLevel(rootTag);
			if (!rootLevel.read(definition))
			{
				throw new DrarovexException(StringResources.DefaultPersistanceTag_PersistanceError);
			}
			definition.RootLevel = rootLevel;
			return definition;
		}
	}
}
