namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	/// <summary>
	/// Partial covers a selection where only some of the items share the state.
	/// </summary>
	public enum MultiSelect { True, False, Partial }
}
