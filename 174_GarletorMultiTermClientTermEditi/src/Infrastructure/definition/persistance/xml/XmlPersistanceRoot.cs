using System;
using System.Xml;
using System.Xml.Schema;
using log4net;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance;


namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.persistance.xml
{
    /// <summary>
    /// XmlPersistanceRoot<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
	/// </summary>
	public interface XmlPersistanceRoot : PersistanceRoot
	{
		/// <summary>
		/// gets the NextGlobalId
		///
		///
		///
		/// @return a int.
		/// </summary>
		int NextGlobalId { get; }

		/// <summary>
		/// gets the OwnerDocument
		///
		///
		///
		/// @return a XmlDocument.
		/// </summary>
		XmlDocument OwnerDocument { get; }
	}
}
