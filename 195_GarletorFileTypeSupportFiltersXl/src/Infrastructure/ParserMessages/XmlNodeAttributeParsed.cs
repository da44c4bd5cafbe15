/*
 * Message that carries one XML attribute copied out of the reader, so its values outlive the
 * reader moving on; SetValue lets handlers replace the value later.
 */
using System.Xml;
using Garletor.FileTypeSupport.Filters.Xliff.Common;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.ParserMessages
{
	internal class XmlNodeAttributeParsed : IMessage
	{
		public XmlNodeAttributeParsed(XmlTextReader reader)
		{
			Name = reader.Name;
			Value = reader.Value;
			Prefix = reader.Prefix;
			LocalName = reader.LocalName;
			NamespaceURI = reader.NamespaceURI;
		}

		public XmlNodeAttributeParsed()
		{
		}

		/// <summary>
		/// Leaves Prefix, LocalName and NamespaceURI null.
		/// </summary>
		public XmlNodeAttributeParsed(string name, string value)
		{
			Name = name;
			Value = value;
		}

		public void SetValue(string value)
		{
			Value = value;
		}

		public virtual string Name { get; protected set; }
		
		public virtual string Value { get; protected set; }

		public virtual string Prefix { get; protected set; }

		public virtual string LocalName { get; protected set; }

		public virtual string NamespaceURI { get; protected set; }
	}
}
