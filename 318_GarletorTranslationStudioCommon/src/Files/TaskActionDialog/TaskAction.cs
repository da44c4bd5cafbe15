namespace Garletor.TranslationStudio.Common.Files.TaskActionDialog
{
	/// <summary>
	/// The action chosen in the task action dialog.
	/// </summary>
	public enum TaskAction
	{
		/// <summary>
		/// Default value, meaning no choice was made, for example when the dialog was closed.
		/// </summary>
		Undefined,
		Accept,
		Reject,
		/// <summary>
		/// Offered only when ShowDialog was called with isPreviewEnabled set.
		/// </summary>
		Preview
	}
}
