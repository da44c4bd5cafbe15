/*
 * Holds one LDAP result object as a map from external name to its list of values. ReadXml reads
 * each Property element's extName attribute and text and groups the values by name; WriteXml
 * writes one Property element per value, so multi-valued names round-trip.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Garletor.Core.Api.DataContract.Ldap
{
	public class LdapSearchResultEntity : IXmlSerializable
	{
		private Dictionary<string, List<string>> _properties { get; set; }

		public LdapSearchResultEntity()
		{
		}

		public LdapSearchResultEntity(Dictionary<string, List<string>> properties)
		{
			_properties = properties;
		}

		/// <summary>
		/// Returns the live dictionary, so changes a caller makes show up in later WriteXml output.
		/// </summary>
		public Dictionary<string, List<string>> Properties
		{
			get { return _properties; }
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			Dictionary<string, List<string>> properties = new Dictionary<string, List<string>>();

			while (reader.Read())
			{
				if (reader.IsStartElement("Property", LdapResultsXsd.NamespaceUri))
				{
					XmlReader subTreeReader = reader.ReadSubtree();

					// Reset for each Property so one element's name or text never carries into the
					// next.
					string extName = string.Empty;
					string value = string.Empty;

					while (subTreeReader.Read())
					{
						switch (subTreeReader.NodeType)
						{
							case XmlNodeType.Element:
							{
								extName = subTreeReader.GetAttribute(LdapResultsXsd.Attributes.ExternalName);
								break;
							}
							case XmlNodeType.Text:
							{
								value = subTreeReader.Value;
								break;
							}
							// Each value is stored when its Property closes; for example two
							// Property elements with extName mail and texts a and b give
							// Properties["mail"] = [a, b]. A self-closing Property has no
							// EndElement node and adds nothing.
							case XmlNodeType.EndElement:
							{
								List<string> values;

								if (!properties.ContainsKey(extName))
								{
									values = new List<string>(1);
									values.Add(value);

									properties.Add(extName, values);
								}
								else if (properties.TryGetValue(extName, out values))
								{
									values.Add(value);
								}
								break;
							}
						}
					}
				}
			}

			_properties = properties;
		}

		public void WriteXml(XmlWriter writer)
		{
			foreach(KeyValuePair<string, List<string>> pair in _properties)
			{
				foreach(string value in pair.Value.ToArray())
				{
					writer.WriteStartElement(LdapResultsXsd.NamespacePrefix, LdapResultsXsd.Elements.Property, LdapResultsXsd.NamespaceUri);
					writer.WriteAttributeString(LdapResultsXsd.Attributes.ExternalName, pair.Key);
					writer.WriteString(value);
					writer.WriteEndElement();
				}
			}
		}
	}
}
