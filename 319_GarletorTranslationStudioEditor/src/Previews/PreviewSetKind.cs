namespace Garletor.TranslationStudio.Editor.Previews
{
	/// <summary>
	/// The preview sets of a document a preview manager offers: those it shows in the file type's preview
	/// applications outside the editor (filtered to the sets with application previews), or those it shows in the
	/// editor's preview window (the sets with control previews).
	/// </summary>
	public enum PreviewSetKind
	{
		Filtered,
		Control
	}
}
