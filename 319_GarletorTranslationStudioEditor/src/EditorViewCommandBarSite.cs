namespace Garletor.TranslationStudio.Editor
{
	/// <summary>
	/// The editor view's command bar site, which actions name as their target.
	/// </summary>
	internal static class EditorViewCommandBarSite
	{
		public const string Id = "EditorView";
	}
}
