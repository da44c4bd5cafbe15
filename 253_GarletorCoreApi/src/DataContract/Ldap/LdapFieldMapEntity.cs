/*
 * Holds a map from LDAP attribute names to external names and serializes it as FieldMapItem
 * elements. ReadXml rebuilds the whole dictionary from the elements it reads, and WriteXml writes
 * one element per entry with the same attribute names, so the two round-trip.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.Core.Api.DataContract.Ldap
{
	public class LdapFieldMapEntity : IXmlSerializable
	{
		private Dictionary<string, string> _fieldMapItems { get; set; }

		public LdapFieldMapEntity()
		{
		}

		public LdapFieldMapEntity(Dictionary<string, string> fieldMapItems)
		{
			_fieldMapItems = fieldMapItems;
		}
		
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			Dictionary<string, string> fieldMapItems = new Dictionary<string, string>();
			
			while (reader.Read())
			{
				if (reader.IsStartElement("FieldMapItem", LdapResultsXsd.NamespaceUri))
				{
					string externalName = reader.GetAttribute("extName");
					string ldapName = reader.GetAttribute("ldapName");

					// The map is keyed by ldapName with extName as the value; a repeated ldapName
					// makes Dictionary.Add throw ArgumentException.
					fieldMapItems.Add(ldapName, externalName);
				}
			}
			
			_fieldMapItems = fieldMapItems;
		}

		public void WriteXml(XmlWriter writer)
		{
			foreach (KeyValuePair<string, string> pair in _fieldMapItems)
			{
				writer.WriteStartElement(LdapResultsXsd.NamespacePrefix, LdapResultsXsd.Elements.FieldMapItem, LdapResultsXsd.NamespaceUri);
				writer.WriteAttributeString(LdapResultsXsd.Attributes.LdapName, pair.Key);
				writer.WriteAttributeString(LdapResultsXsd.Attributes.ExternalName, pair.Value);
				writer.WriteEndElement();
			}
		}
	}
}
