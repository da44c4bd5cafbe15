using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// How the editor shows a document, and the languages it asks for when a single file is opened.
    /// </summary>
    public interface ITranslatableDocumentEditorSettings : ISettingsGroup
    {
        event EventHandler TagDisplayModeChanged;

        event EventHandler FormattingDisplayStyleChanged;

        event EventHandler ShowWhitespaceCharactersChanged;

        event EventHandler HideFileTagsChanged;

        event EventHandler DisplayAlternativeTranslationLayoutChanged;

        Setting<TagDisplayMode> TagDisplayMode { get; }

        Setting<FormattingDisplayStyle> FormattingDisplayStyle { get; }

        Setting<bool> ShowWhitespaceCharacters { get; }

        Setting<bool> HideFileTags { get; }

        Setting<bool> DisplayAlternativeTranslationLayout { get; }

        Setting<bool> CopySourceToTargetOnOpen { get; }

        Setting<Language> DefaultSourceLanguage { get; }

        Setting<Language> DefaultTargetLanguage { get; }

        /// <summary>
        /// Ask for the languages each time a file is opened without a project.
        /// </summary>
        Setting<bool> PromptForLanguages { get; }

        Setting<bool> PromptForLanguageDirectionSettings { get; }
    }
}
