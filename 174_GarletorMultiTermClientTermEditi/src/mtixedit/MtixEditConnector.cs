using System;
using System.Xml;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.xmledit;
using Garletor.MultiTerm.Client.TermEditing.mtix.definition;

namespace Garletor.MultiTerm.Client.TermEditing.mtixedit
{
	/// <summary>
	/// MtixEditConnector
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
    public interface MtixEditConnector: EditConnector
    {
		/// <summary>
		/// search(string query, string sourceIndex, int maxHits, bool returnIds).
		///
		///
		/// @return a string[].
		/// </summary>
		string[] search(string query, string sourceIndex, int maxHits, bool returnIds);

		/// <summary>
		/// merge(string content, string entryId).
		///
		///
		///
		/// @return a XmlDocument.
		/// </summary>
		XmlDocument merge(string content, string entryId);
    }
}
