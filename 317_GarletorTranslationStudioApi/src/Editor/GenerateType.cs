namespace Garletor.TranslationStudio.Api.Editor
{
	/// <summary>
	/// Specifies the kind of preview to generate.
	/// </summary>
	public enum GenerateType
	{
		/// <summary>
		/// A preview of the source.
		/// </summary>
		PreviewSource,

		/// <summary>
		/// A preview of the target.
		/// </summary>
		PreviewTarget,

		/// <summary>
		/// A side-by-side preview of source and target.
		/// </summary>
		PreviewSideBySide,

		/// <summary>
		/// The editor's previews name the kinds by their side alone: a preview of the source.
		/// </summary>
		Source = PreviewSource,

		/// <summary>
		/// A preview of the target.
		/// </summary>
		Target = PreviewTarget,

		/// <summary>
		/// A side-by-side preview of source and target.
		/// </summary>
		SideBySide = PreviewSideBySide,

		/// <summary>
		/// The original (source) file as its file type generates it, shown in its preview application or control.
		/// </summary>
		ExternalOriginal,

		/// <summary>
		/// The target file as its file type generates it, shown in its preview application or control.
		/// </summary>
		ExternalTarget
	}
}
