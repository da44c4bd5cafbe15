namespace Garletor.TranslationStudio.Api.Editor.Events
{
	/// <summary>
	/// An event object containing information about an editor translation provider status change.
	/// </summary>
	public class EditorTranslationProviderStatusChangedEvent
	{
		/// <summary>
		/// Wraps the provider whose status changed; the reference is stored as given and never
		/// replaced.
		/// </summary>
		public EditorTranslationProviderStatusChangedEvent(IEditorTranslationProvider tp)
		{
			EditorTranslationProvider = tp;
		}

		/// <summary>
		/// The editor translation provider.
		/// </summary>
		public IEditorTranslationProvider EditorTranslationProvider { get; }
	}
}
