using System;

namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	/// <summary>
	/// reference interface, used for Clink, Xref and Href
	///
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
	public interface Ref
	{
		/// <summary>
		/// gets and sets the value
		///
		///
		/// </summary>
		string Value { get; set; }

        /// <summary>
		/// gets and sets the afterText
        ///
        ///
        /// </summary>
		string AfterText { get; set; }

		/// <summary>
		/// gets and sets the beforeText
		///
		///
		/// </summary>
		string BeforeText { get; set; }
	}
}
