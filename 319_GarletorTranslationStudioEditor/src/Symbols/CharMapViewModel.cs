/*
 * Links the character map window to the editor, the stored settings and telemetry. Inserting a
 * character sends it to the editor and records a telemetry event that carries the symbol. The
 * chosen subset name and the list of shortcut buttons are kept in the repository.
 */
using System.Linq;
using System.Windows.Media;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;

namespace Garletor.TranslationStudio.Editor.Symbols
{
	class CharMapViewModel
	{
		private readonly ICharMapRepository _charMapRepository;
		private readonly EditorInteractionService _editorInteractionService;
		private readonly ITelemetryService _telemetryService;

		/// <summary>
		/// The subset name is read from and written to the repository, so the window's choice
		/// survives reopening as far as the repository keeps it.
		/// </summary>
		public string SelectedSubset
		{
			get => _charMapRepository.SelectedSubset;
			set => _charMapRepository.SelectedSubset = value;
		}
		public CharMapViewModel(ICharMapRepository charMapRepository, EditorInteractionService editorInteractionService, ITelemetryService telemetryService)
		{
			_charMapRepository = charMapRepository;
			_editorInteractionService = editorInteractionService;
			_telemetryService = telemetryService;
		}
		internal void InsertCharacter(string text)
		{
			_editorInteractionService.InsertCharacter(text);

			var trackingEvent = new TrackingEvent("Insert symbol");
			trackingEvent.Properties.Add("Symbol Inserted", text);
			_telemetryService.TrackEvent(trackingEvent);
		}

		internal void UpdateCharaterButtons(string character, FontFamily fontFamily)
		{
			// A character gets a button only the first time; it is inserted at the front and
			// saved. If it already has a button, the list is not reordered and nothing is saved.
			var button = _charMapRepository.ButtonConfigs.FirstOrDefault(b => b.Character == character);
			if (button == null)
			{
				button = new CharMapShortcutButtonConfig { Character = character, FontFamily = fontFamily };
				_charMapRepository.ButtonConfigs.Insert(0, button);
				_charMapRepository.Save();
			}
		}
	}
}
