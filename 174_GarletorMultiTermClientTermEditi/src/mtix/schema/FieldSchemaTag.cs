using System;
using Garletor.MultiTerm.Client.TermEditing.infrastructure.definition.schema;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
    /// <summary>
    /// FieldSchemaTag<br/>
    ///
    ///
    ///
    /// Version: 1.0<br/>
	/// </summary>
	public interface FieldSchemaTag: SchemaTag
	{
		/// <summary>
		/// gets the FieldName
		///
		///
		///
		/// @return a string.
		/// </summary>
		string FieldName { get; }

		/// <summary>
		/// gets the XrefEnabled
		///
		///
		///
		/// @return a bool.
		/// </summary>
		bool XrefEnabled { get; }
	}
}
