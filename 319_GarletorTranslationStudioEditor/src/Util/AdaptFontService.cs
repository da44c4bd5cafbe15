/*
 * Raises the font size of WinForms and WPF controls to a user-configured minimum when the target
 * edit control's font-size settings have AdaptFontSizes enabled. Each public overload captures the
 * control's current font as a baseline, applies the adaptation once, and can optionally subscribe
 * to the edit control display settings' SettingsUpdated event to reapply it later. Each
 * reapplication starts from the captured baseline, so repeated updates do not compound, and a
 * lowered minimum lets the font shrink back. The subscription is removed on Disposed for WinForms
 * and on Unloaded for WPF.
 */
namespace Garletor.TranslationStudio.Editor.Util
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Garletor.DesktopEditor.EditorApi.Implementation;
    using Garletor.Platform.UI;
    using Garletor.TranslationStudio.Api;
    using Garletor.TranslationStudio.Api.Editor;
    using DrawingFont = System.Drawing.Font;

    public class AdaptFontService : IAdaptFontService
    {
        private readonly IEditorPreferences _editorPreferences;

        public AdaptFontService(IEditorPreferences editorPreferences)
        {
            _editorPreferences = editorPreferences;
        }

        public void AdaptFontSize(Control control, bool handleSettingsChanges = false)
        {
            // The baseline is captured once and reused by every later reapplication, instead of
            // reading the already-adjusted control.Font.
            var originalFont = control.Font;
            AdaptFontSizeInternal(control, originalFont);

            if (handleSettingsChanges)
            {
                // When no display settings are available, the font is adapted only once here and
                // no subscription is made.
                var displaySettings = _editorPreferences?.EditorDisplaySettings?.EditorEditControlDisplaySettings;
                if (displaySettings != null)
                {
                    // The handler holds the control and its first font, so the subscription is
                    // removed when the control is disposed.
                    void OnSettingsUpdated(object sender, object args) => AdaptFontSizeInternal(control, originalFont);
                    displaySettings.SettingsUpdated += OnSettingsUpdated;
                    control.Disposed += (_, __) => displaySettings.SettingsUpdated -= OnSettingsUpdated;
                }
            }
        }

        /// <summary>
        /// Builds a replacement font only when adaptation is on and the DPI-adjusted size is below
        /// the minimum; otherwise it reassigns the baseline, which also undoes an earlier
        /// enlargement.
        /// </summary>
        private void AdaptFontSizeInternal(Control control, DrawingFont originalFont)
        {
            var originalFontSize = originalFont;
            var settings = _editorPreferences?.EditorDisplaySettings
                ?.GetFontSizeSettings(EditControlType.Target);
            
            if (settings is { AdaptFontSizes: true })
            {
                // The minimum is capped at twice the baseline size: with a 9pt font and
                // MinFontSize 24, the effective minimum is 18.
                var minFontSize = Math.Min(settings.MinFontSize, originalFont.Size * 2);
                var dpi = DpiAwareUtil.GetDpiScalingFactor().Height;
                // The point size is divided by the vertical DPI scaling factor before the
                // comparison. A 12pt font at a factor of 1.5 counts as 8, so with a minimum of 10
                // it is replaced by a 10pt font.
                var fontSizeValueInPoints = originalFontSize.SizeInPoints / dpi;
                
                if (fontSizeValueInPoints < minFontSize)
                {
                    // The new font keeps the baseline's family and style, and its size is in
                    // points.
                    originalFontSize =
                        new DrawingFont(originalFontSize.FontFamily, minFontSize, originalFontSize.Style,
                            GraphicsUnit.Point);
                }
            }

            control.Font = originalFontSize;
        }

        /// <summary>
        /// Works like the WinForms overload but operates on the WPF FontSize value instead of a
        /// Font object.
        /// </summary>
        public void AdaptFontSize(System.Windows.Controls.Control control, bool handleSettingsChanges = false)
        {
            var originalFontSize = control.FontSize;
            AdaptFontSizeInternal(control, originalFontSize);

            if (handleSettingsChanges)
            {
                var displaySettings = _editorPreferences?.EditorDisplaySettings?.EditorEditControlDisplaySettings;
                if (displaySettings != null)
                {
                    void OnSettingsUpdated(object sender, object args) => AdaptFontSizeInternal(control, originalFontSize);
                    displaySettings.SettingsUpdated += OnSettingsUpdated;
                    // Unloaded removes the handler. Loaded below adds it back, because a WPF
                    // control can be loaded and unloaded many times.
                    control.Unloaded += (_, __) => displaySettings.SettingsUpdated -= OnSettingsUpdated;
                    // The handler is removed before it is added, so it is attached only once even
                    // if Loaded fires twice in a row. The font is then reapplied to pick up any
                    // settings change made while the control was unloaded.
                    control.Loaded += (_, __) =>
                    {
                        displaySettings.SettingsUpdated -= OnSettingsUpdated;
                        displaySettings.SettingsUpdated += OnSettingsUpdated;
                        AdaptFontSizeInternal(control, originalFontSize);
                    };
                }
            }
        }

        /// <summary>
        /// Unlike the WinForms path, there is no DPI division here: with a baseline of 12 and
        /// MinFontSize 16 the result is 16, and with MinFontSize 30 the cap gives 24.
        /// </summary>
        private void AdaptFontSizeInternal(System.Windows.Controls.Control control, double originalFontSize)
        {
            var settings = _editorPreferences?.EditorDisplaySettings
                ?.GetFontSizeSettings(EditControlType.Target);

            if (settings is { AdaptFontSizes: true })
            {
                var minFontSize = Math.Min(settings.MinFontSize, originalFontSize * 2);
                if (originalFontSize < minFontSize)
                {
                    originalFontSize = minFontSize;
                }           
            }

            // Assigns either the raised size or the unchanged baseline, so disabling adaptation
            // restores the captured size.
            control.FontSize = originalFontSize;
        }
    }
}
