namespace Garletor.MultiTerm.Client.TermEditing.mtix.schema
{
	/// <summary>
	/// PicklistFieldSchemaTag<br/>
	///
	///
	///
	/// Version: 1.0<br/>
	/// </summary>
	public interface PicklistFieldSchemaTag: FieldSchemaTag
	{
		/// <summary>
		/// gets the PicklistValues
		///
		///
		///
		/// @return a string[].
		/// </summary>
		string[] PicklistValues { get; }
	}
}
