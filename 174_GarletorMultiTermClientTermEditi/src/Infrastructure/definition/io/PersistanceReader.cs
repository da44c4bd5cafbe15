using System;
using System.Xml.Schema;
using log4net;

using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.io
{
	/// <summary>
	/// PersistanceReader.<br/>
	///
	///
	///
	/// Version: 1.0<br/>
    /// </summary>
    public interface PersistanceReader
    {
		/// <summary>
		/// read()<br/>
		///
		///
		///
		/// @return a Definition.
		/// </summary>
		Definition read();

		/// <summary>
		/// getSchemaReader()<br/>
		///
		///
		///
		/// @return a SchemaReader.<br/>
		/// </summary>
		SchemaReader SchemaReader { get; }
	}
}
