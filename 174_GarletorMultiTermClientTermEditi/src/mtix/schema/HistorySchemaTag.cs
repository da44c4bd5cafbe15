using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;
using Garletor.MultiTerm.Client.TermEditing.mtix.constants;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	/// <summary>
	/// HistorySchemaTag<br/>
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
	public interface HistorySchemaTag: SchemaTag
    {

		/// <summary>
		/// gets the HistoryType
		///
		///
		///
		/// @return a HistoryType.
		/// </summary>
		HistoryType HistoryType { get; }
	}
}
