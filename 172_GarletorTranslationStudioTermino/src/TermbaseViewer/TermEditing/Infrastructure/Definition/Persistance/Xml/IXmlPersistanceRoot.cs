/*
 * XML-backed persistence root that adds the XmlDocument owning its nodes and a NextGlobalId value.
 */
using System.Xml;
using Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance;

namespace Garletor.TranslationStudio.Terminology.TermbaseViewer.TermEditing.Infrastructure.Definition.Persistance.Xml
{
	public interface IXmlPersistanceRoot : IPersistanceRoot
	{
		int NextGlobalId
		{
			get;
		}

		XmlDocument OwnerDocument
		{
			get;
		}
	}
}
