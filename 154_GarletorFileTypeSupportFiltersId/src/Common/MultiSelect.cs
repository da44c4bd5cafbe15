namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
	/// <summary>
	/// Partial covers a selection where only some of the items share the state; All is True.
	/// </summary>
	public enum MultiSelect { True, False, Partial, All = True }
}
