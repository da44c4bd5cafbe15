using System;
using System.Xml.Schema;
using log4net;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;


namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io
{
		/// <summary>
		///  SchemaReader.<br/>
		///
		///
		///
		/// Version: 1.0<br/>
		/// </summary>
    public interface SchemaReader
    {
		/// <summary>
		/// getRoot().<br/>
		///
		///
		///
		/// @return a SchemaTag.
		/// </summary>
		SchemaTag Root { get; }
    }
}
