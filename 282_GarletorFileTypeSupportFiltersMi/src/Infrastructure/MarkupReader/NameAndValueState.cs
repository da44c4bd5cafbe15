namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader
{
	/// <summary>
	/// The current state when reading name and value using MarkupReader
	/// during one run of GetNameAndValue member.
	/// </summary>
	public enum NameAndValueState
	{
		/// <summary>
		/// Waiting for a name.
		/// </summary>
		Before,

		/// <summary>
		/// Have already fetched a name, is now fetching the value.
		/// </summary>
		In,

		/// <summary>
		/// Both name and value are fetched.
		/// </summary>
		Ended
	}
}
