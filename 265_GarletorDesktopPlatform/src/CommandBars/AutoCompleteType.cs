namespace Garletor.Desktop.Platform.CommandBars
{
	/// <summary>
	/// Selects how typed text in an ICommandBarComboBox is completed; with Custom the add-in drives
	/// completion itself from its text change handling.
	/// </summary>
	public enum AutoCompleteType
	{
		/// <summary>
		/// Default auto-complete mode. Display proposed complete string below the selected text and appends 
		/// the rest of the string as a selection when user pauses typing. Current text + proposed complete string can be accepted by pressing TAB
		/// </summary>
		Default,

		/// <summary>
		/// Custom handling for auto-complete of the text inside the combo box. Use one of SetCompleteViaPrefixMatch, SetSearchFilter calls when user
		/// changes the text inside the combo box
		/// </summary>
		Custom,

		/// <summary>
		/// No auto-complete handling
		/// </summary>
		None,

		/// <summary>
		/// The <see cref="Default"/> mode, by the name the Windows Forms layer uses for it.
		/// </summary>
		AppendAndDisplaySuggestion = Default,

		/// <summary>
		/// The <see cref="Custom"/> mode: the completion comes from the add-in's own source.
		/// </summary>
		CustomSource = Custom,

		/// <summary>
		/// The <see cref="Default"/> mode, by the name the editor's display filter search box uses for it.
		/// </summary>
		Suggest = Default,

		/// <summary>
		/// The <see cref="Default"/> mode (suggest and append), by the name the maintenance page size box uses for it.
		/// </summary>
		SuggestAppend = Default
	}
}
