using System.Collections;
using System.Xml;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.data
{
	/// <summary>
	/// A dictionary that carries an id and can read its contents from an XML element or write them
	/// back to one.
	/// </summary>
	public interface DataMap : IDictionary
	{
		string Id { get; set; }

		void load(XmlElement domElement);

		void save(XmlElement domElement);
	}
}
