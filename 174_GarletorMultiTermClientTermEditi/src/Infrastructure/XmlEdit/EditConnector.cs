using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit
{
    /// <summary>
    /// EditConnector<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
    /// </summary>
    public interface EditConnector
    {
		/// <summary>
		///  gets the DefinitionInfo
		///
		///
		///
		/// @return a DefinitionInfo.
		/// </summary>
		DefinitionInfo DefinitionInfo { get; }

		/// <summary>
		/// gets the EntryDocument
		///
		///
		///
		/// @return a XmlDocument.
		/// </summary>
		System.Xml.XmlDocument EntryDocument { get; }

		/// <summary>
		///  gets the SchemaDocument
		///
		///
		///
		/// @return a XmlDocument.
		/// </summary>
		System.Xml.XmlDocument SchemaDocument { get; }

		/// <summary>
		/// renderLayout(string entryXml).
		///
		///
		///
		/// @return a string html.
		/// </summary>
		string renderLayout(string entryXml);

		/// <summary>
		/// saveEntry(string entryXml).
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool saveEntry(string entryXml);

		/// <summary>
		/// closeEntry()<br/>
		///
		///
		/// </summary>
		void closeEntry();
    }
}
