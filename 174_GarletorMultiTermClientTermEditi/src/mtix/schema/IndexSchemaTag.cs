using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	/// <summary>
	/// IndexSchemaTag<br/>
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
	public interface IndexSchemaTag: SchemaTag
    {

		/// <summary>
		/// gets the IndexName.<br/>
		///
		///
		/// @return a string.
		/// </summary>
		string IndexName { get; }

		/// <summary>
		/// gets the IndexLocale.<br/>
		///
		///
		/// @return a string.
		/// </summary>
		string IndexLocale { get; }
	}
}
