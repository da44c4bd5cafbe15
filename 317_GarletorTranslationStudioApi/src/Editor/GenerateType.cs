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
		PreviewSideBySide
	}
}
