/*
 * Lists answers to an overwrite-file prompt, for one file or for all, plus cancel and an Undefined
 * zero value.
 */
namespace Garletor.ProjectApi
{
	public enum OverwriteFileEventResult
	{
		Undefined,
		Yes,
		No,
		YesToAll,
		NoToAll,
		Cancel
	}
}
