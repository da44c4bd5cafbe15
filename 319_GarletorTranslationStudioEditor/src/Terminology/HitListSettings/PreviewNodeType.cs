namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
	/// <summary>
	/// Indicates what type of term is passed to the editor.
	/// </summary>
	enum PreviewNodeType
	{
		/// <summary>
		/// Type of node shown in the hit-list preview tree.
		/// </summary>
		Root,
		Termbase,
		SourceTerm,
		TargetTerm,
		Field
	}
}
