using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.core.exception;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.core.xml
{
	/// <summary>
	/// Parses XML text into a document.
	/// </summary>
	public class DomLoader
	{
		public static XmlDocument loadDocument(string content)
		{
			return loadDocument(content, null, null);
		}

		/// <summary>
		/// Throws DrarovexException when the text is not well-formed XML; the message names the
		/// document by documentName. The resolver, when given, resolves external references.
		/// </summary>
		public static XmlDocument loadDocument(string content, string documentName, XmlResolver resolver)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = resolver;
			try
			{
				document.LoadXml(content);
			}
			catch (XmlException e)
			{
				throw new DrarovexException(string.Format(StringResources.DomLoader_XmlLoadError, documentName, e.Message), e);
			}
			return document;
		}
	}
}
