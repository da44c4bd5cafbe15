/*
 * A non-generic dictionary with a string Id that loads its contents from, and saves them to, an
 * XmlElement.
 */
using System.Collections;
using System.Xml;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Core.Data
{
	public interface IDataMap : IDictionary, ICollection, IEnumerable
	{
		string Id
		{
			get;
			set;
		}

		void load(XmlElement domElement);

		void save(XmlElement domElement);
	}
}
