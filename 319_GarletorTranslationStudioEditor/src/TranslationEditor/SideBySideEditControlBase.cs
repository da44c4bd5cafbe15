using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The side-by-side editor set up from the user's editor preferences: the editor's display settings, the font
    /// sizes of the source and target controls, the fonts chosen for each language and the tag display
    /// mode. It follows later changes to the display settings and to the font sizes.
    /// </summary>
    public class SideBySideEditControlBase : SideBySideEditor
    {
        private readonly IEditorPreferences _editorPreferences;
        private readonly EditControlDisplaySettings _displaySettings;
        private readonly EditControlDisplaySettings _standardDisplaySettings;

        public SideBySideEditControlBase(Dictionary<string, FontName> languageFonts, IEditorPreferences editorPreferences)
            : base(DisplaySettingsOf(editorPreferences),
                   FontSizeSettingsOf(editorPreferences, EditControlType.Source),
                   FontSizeSettingsOf(editorPreferences, EditControlType.Target),
                   languageFonts)
        {
            _editorPreferences = editorPreferences;
            _displaySettings = DisplaySettingsOf(editorPreferences);
            if (_editorPreferences?.TranslatableDocumentEditorSettings != null)
            {
                TagDisplayMode = _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value;
                _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayModeChanged += TagDisplayMode_Changed;
            }
            _displaySettings.SettingsUpdated += DisplaySettings_SettingsUpdated;
            _standardDisplaySettings = editorPreferences?.EditorDisplaySettings?.StandardEditControlDisplaySettings;
            if (_standardDisplaySettings != null)
            {
                _standardDisplaySettings.SettingsUpdated += FontSizeSettings_Updated;
            }
        }

        /// <summary>
        /// The font size actions store the source and target sizes and tell it through the standard display
        /// settings; the edit controls take the new sizes.
        /// </summary>
        private void FontSizeSettings_Updated(object sender, EventArgs e)
        {
            Source.FontSizeSettings = FontSizeSettingsOf(_editorPreferences, EditControlType.Source);
            Target.FontSizeSettings = FontSizeSettingsOf(_editorPreferences, EditControlType.Target);
        }

        /// <summary>
        /// The tag display mode actions change the setting; the editor shows tags in the new mode.
        /// </summary>
        private void TagDisplayMode_Changed(object sender, EventArgs e)
        {
            TagDisplayMode = _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayMode.Value;
            Redraw();
        }

        /// <summary>
        /// The preferences the editor was set up from.
        /// </summary>
        public IEditorPreferences EditorPreferences => _editorPreferences;

        private static EditControlDisplaySettings DisplaySettingsOf(IEditorPreferences editorPreferences)
        {
            return editorPreferences?.EditorDisplaySettings?.EditorEditControlDisplaySettings ?? new EditControlDisplaySettings();
        }

        private static EditControlFontSizeSettings FontSizeSettingsOf(IEditorPreferences editorPreferences, EditControlType editControlType)
        {
            return editorPreferences?.EditorDisplaySettings?.GetFontSizeSettings(editControlType) ?? new EditControlFontSizeSettings();
        }

        private void DisplaySettings_SettingsUpdated(object sender, EventArgs e)
        {
            Redraw();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _displaySettings.SettingsUpdated -= DisplaySettings_SettingsUpdated;
                if (_standardDisplaySettings != null)
                {
                    _standardDisplaySettings.SettingsUpdated -= FontSizeSettings_Updated;
                }
                if (_editorPreferences?.TranslatableDocumentEditorSettings != null)
                {
                    _editorPreferences.TranslatableDocumentEditorSettings.TagDisplayModeChanged -= TagDisplayMode_Changed;
                }
            }
            base.Dispose(disposing);
        }
    }
}
