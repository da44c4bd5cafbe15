namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that termbase selection dialog has been opened.
	/// </summary>
	public delegate void TermbaseSelectionDialogPostOpenHandler();
}
