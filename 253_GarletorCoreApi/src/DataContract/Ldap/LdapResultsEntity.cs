/*
 * Serializes a set of LDAP search results as one LdapSearchResults element holding a FieldMap and
 * any number of Object elements. ReadXml walks the document and hands each FieldMap or Object
 * subtree to LdapFieldMapEntity or LdapSearchResultEntity, collecting the results into an array.
 * WriteXml does the reverse, writing the wrapper elements itself and letting each child write its
 * contents. ToXml wraps WriteXml to return the whole document as a string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.Core.Api.DataContract.Ldap
{
	public class LdapResultsEntity : IXmlSerializable
	{
		public LdapResultsEntity()
		{
		}

		public LdapResultsEntity(XmlReader reader)
		{
			ReadXml(reader);
		}

		public LdapFieldMapEntity FieldMap { get; set; }
		public LdapSearchResultEntity[] Results { get; set; }

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			List<LdapSearchResultEntity> results = new List<LdapSearchResultEntity>();

			// IsStartElement first skips to content, so the reader must stand at or just before
			// the LdapSearchResults start tag; anything else throws.
			if (!reader.IsStartElement("LdapSearchResults", LdapResultsXsd.NamespaceUri))
			{
				throw new ArgumentNullException("reader");
			}

			while(reader.Read())
			{
				switch (reader.NodeType)
				{
					case XmlNodeType.Element:
					{
						// If more than one FieldMap appears, the last one read is the one kept.
						if (reader.IsStartElement("FieldMap", LdapResultsXsd.NamespaceUri))
						{
							LdapFieldMapEntity fieldMap = new LdapFieldMapEntity();
							fieldMap.ReadXml(reader.ReadSubtree());
							FieldMap = fieldMap;
						}
						else if (reader.IsStartElement("Object", LdapResultsXsd.NamespaceUri))
						{
							LdapSearchResultEntity searchResult = new LdapSearchResultEntity();
							searchResult.ReadXml(reader.ReadSubtree());
							results.Add(searchResult);
						}
						break;
					}
				}
			}

			Results = results.ToArray();
		}

		public void WriteXml(XmlWriter writer)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}

			writer.WriteStartElement(LdapResultsXsd.NamespacePrefix, LdapResultsXsd.Elements.LdapSearchResults, LdapResultsXsd.NamespaceUri);

			// Field map
			writer.WriteStartElement(LdapResultsXsd.NamespacePrefix, LdapResultsXsd.Elements.FieldMap, LdapResultsXsd.NamespaceUri);
			// FieldMap and Results must both be set before writing, since both are used without a
			// check.
			FieldMap.WriteXml(writer);
			writer.WriteEndElement();

			foreach(LdapSearchResultEntity res in Results)
			{
				writer.WriteStartElement(LdapResultsXsd.NamespacePrefix, LdapResultsXsd.Elements.Object, LdapResultsXsd.NamespaceUri);
				res.WriteXml(writer);
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		public string ToXml()
		{
			StringWriter builder = new StringWriter(CultureInfo.InvariantCulture);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = false;

			// Disposing the writer flushes its output into builder before ToString reads it.
			using (XmlWriter xmlWriter = XmlWriter.Create(builder))
			{
				WriteXml(xmlWriter);
			}

			return builder.ToString();
		}
	}
}
