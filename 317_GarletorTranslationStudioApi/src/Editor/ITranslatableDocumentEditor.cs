using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// MideLix exposed interface for a Translatable Document Editor.
    /// </summary>
    public interface ITranslatableDocumentEditor : IAbstractEditor
    {
        /// <summary>
        /// Fills the command bars with commands.
        /// </summary>
        void FillCommandBars(ICommandBars editorCommandBars);

        /// <summary>
        /// Initializes the Translatable Document Editor.
        /// </summary>
        /// <param name="editorService">Contains various services related to the editor</param>
        /// <param name="settings">Contains editor settings</param>
        void Init(IEditorService editorService, ISettingsGroup settings);

        /// <summary>
        /// Saves the state of the editor.
        /// </summary>
        /// <param name="settings"></param>
        void SaveState(ISettingsGroup settings);

        /// <summary>
        /// Switches on the display filters, or moves to their search box.
        /// </summary>
        void ActivateDisplayFilters();

        void ActivateDisplayFiltersSearchBox();

        /// <summary>
        /// The service given to Init.
        /// </summary>
        IEditorService EditorService { get; }

        /// <summary>
        /// Contains the Translator Quality Assessment (TQA) menu.
        /// </summary>
        ISubCommandBar TQAMenu { get; }

        /// <summary>
        /// Contains the Input Method Editor (IME) menu.
        /// </summary>
        ISubCommandBar ImeBehaviorBarMenu { get; }
    }
}
