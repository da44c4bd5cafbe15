/*
 * Builds a preferences page that lets the user edit the editor's display colors, held in an
 * IDisplaySettings object, without changing that object until changes are applied. The constructor
 * and ResetDefaults load the settings into the pickers. For comment, tag, origin and status
 * colors, each entry is stored in a wrapper inside a combo item, so one shared color picker per
 * group edits whichever entry is selected. ColorChanged handlers write into these wrappers, and
 * the Update*ColorPicker methods copy a wrapper's color into its picker while a guard flag is
 * raised. ApplySettings then writes the plain pickers and every wrapper back into the settings and
 * fires the update notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    public partial class EditorColorsPreferencesPageControl : UserControl
    {
        /// <summary>
        /// The settings object this page edits: InitializeSettings reads it into the controls, and
        /// only ApplySettings and ResetDefaults change it.
        /// </summary>
        private readonly IDisplaySettings _colorsSettings;

        /// <summary>
        /// Each flag is raised while the matching Update*ColorPicker method sets its picker's
        /// Color, so a ColorChanged event raised by that assignment does not write the same value
        /// back into the wrapper.
        /// </summary>
        private bool _isUpdatingCommentColor;
        private bool _isUpdatingTagColor;
        private bool _isUpdatingStatusColor;
        private bool _isUpdatingOriginColor;

        public EditorColorsPreferencesPageControl(IDisplaySettings colorsSettings)
        {
            // The designer controls must exist before InitializeSettings assigns colors and items
            // to them.
            InitializeComponent();

            _colorsSettings = colorsSettings;
            InitializeSettings();
        }

        /// <summary>
        /// Copies every edited value into the settings object. It covers the plain pickers, the
        /// locked-content formatting and the wrapper held by each item of the four combo boxes,
        /// then raises one settings-updated notification at the end.
        /// </summary>
        internal void ApplySettings()
        {
            var standardSettings = _colorsSettings.StandardEditControlDisplaySettings;
            standardSettings.ActiveSegmentColor = _activeSegmentColorComboBox.Color;
            standardSettings.SelectedSegmentColor = _selectedSegmentColorComboBox.Color;
            standardSettings.DocumentBackgroundColor = _documentBackgroundColorComboBox.Color;
            standardSettings.DocumentTextColor = _documentTextColorComboBox.Color;
            standardSettings.SpellingUnderlineColor = _spellingErrorColorComboBox.Color;
            standardSettings.TMPlaceableUnderlineColor = _TMPlaceableColorComboBox.Color;
            standardSettings.TagFormatHighlightColor = _formattingHighlightColorComboBox.Color;
            // The track bar's range is 0 to 20 (designer Maximum 20, default Minimum 0), so the
            // cast to byte cannot overflow; for example, a slider value of 12 is stored as 12.
            standardSettings.SegmentShadingRatio = (byte)_segmentShadingRatioTrackBar.Value;

            // The locked-content formatting is cleared and rebuilt from the two pickers, so
            // entries from the previous formatting are dropped rather than merged.
            var formatting = standardSettings.LockedContentFormatting;
            formatting.Clear();

            // Color.Empty in the background picker means no background, so no BackgroundColor
            // entry is added; the text color entry is added in every case.
            if (_lockedContentColorComboBox.Color != Color.Empty)
            {
                formatting.Add(new BackgroundColor(_lockedContentColorComboBox.Color));
            }
            formatting.Add(new TextColor(_lockedContentTextColorComboBox.Color));

            // Each wrapper carries its own type and working color, and its ApplyChanges is given
            // the settings object; entries the user never touched are passed in the same way.
            foreach (ValueListItem item in _documentTagTypeComboBox.Items)
            {
                ((DocumentTagWrapper)item.DataValue).ApplyChanges(_colorsSettings);
            }

            foreach (ValueListItem item in _documentCommentTypeComboBox.Items)
            {
                ((CommentWrapper)item.DataValue).ApplyChanges(_colorsSettings);
            }

            foreach (ValueListItem item in this._translationOriginComboBox.Items)
            {
                ((TranslationOriginWrapper)item.DataValue).ApplyChanges(_colorsSettings);
            }

            foreach (ValueListItem item in this._translationStatusComboBox.Items)
            {
                ((TranslationStatusWrapper)item.DataValue).ApplyChanges(_colorsSettings);
            } 
            // Raised once, after all four wrapper loops, so listeners see the complete set of new
            // values.
            _colorsSettings.StandardEditControlDisplaySettings.FireSettingsUpdated(); 
        }

        /// <summary>
        /// Defaults are written into the settings object first; InitializeSettings then rebuilds
        /// all combo lists from it, which discards any unapplied wrapper edits.
        /// </summary>
        internal void ResetDefaults()
        {
            _colorsSettings.SetAllDefaults();
            InitializeSettings();
        }

        /// <summary>
        /// Loads the current settings into the controls. It is used both at construction and after
        /// a reset.
        /// </summary>
        private void InitializeSettings()
        {
            _documentBackgroundColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.DocumentBackgroundColor;
            _documentTextColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.DocumentTextColor;
            _activeSegmentColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.ActiveSegmentColor;
            _selectedSegmentColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.SelectedSegmentColor;
            _spellingErrorColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.SpellingUnderlineColor;
            _TMPlaceableColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.TMPlaceableUnderlineColor;
            _formattingHighlightColorComboBox.Color = _colorsSettings.StandardEditControlDisplaySettings.TagFormatHighlightColor;
            // TrackBar.Value throws ArgumentOutOfRangeException outside 0 to 20, so a stored ratio
            // above 20 fails here.
            _segmentShadingRatioTrackBar.Value = _colorsSettings.StandardEditControlDisplaySettings.SegmentShadingRatio;

            // SetComments and SetTags clear and refill their lists, so calling this method again
            // leaves no duplicate items.
            SetComments();

            SetTags();

            var lockedContent = _colorsSettings.StandardEditControlDisplaySettings.LockedContentFormatting;
            
            // Formatting entries are looked up by the formatting type's name, the same key under
            // which ApplySettings' Add calls are read back here.
            if (lockedContent.ContainsKey(typeof(BackgroundColor).Name))
            {
                _lockedContentColorComboBox.Color = ((BackgroundColor) lockedContent[typeof(BackgroundColor).Name]).Value;
            }
            else
            {
                // A missing background entry is shown as Color.Empty, which ApplySettings treats
                // as no background.
                _lockedContentColorComboBox.Color = Color.Empty;
            }

            // When no TextColor entry exists, the text picker keeps whatever color it already
            // held.
            if(lockedContent.ContainsKey(typeof(TextColor).Name))
            {
                _lockedContentTextColorComboBox.Color = ((TextColor)lockedContent[typeof(TextColor).Name]).Value;
            }


            SetTranslationOrigin();
            SetTranslationStatusTags();
        }

        /// <summary>
        /// Builds up to three comment entries, mapping information to Severity.Low, warning to
        /// Medium and error to High. A severity is listed only when its formatting has a
        /// BackgroundColor entry.
        /// </summary>
        private void SetComments()
        {
            _documentCommentTypeComboBox.Items.Clear();

            var info = _colorsSettings.StandardEditControlDisplaySettings.InformationCommentFormatting;
            var warning = _colorsSettings.StandardEditControlDisplaySettings.WarningCommentFormatting;
            var error = _colorsSettings.StandardEditControlDisplaySettings.ErrorCommentFormatting;


            if (info.ContainsKey(typeof(BackgroundColor).Name))
            {
                var backgroundColor = (BackgroundColor) info[typeof(BackgroundColor).Name];
                var data = new CommentWrapper(Severity.Low, backgroundColor.Value);
                var item = new ValueListItem(data){DisplayText = StringResources.Editor_FontsAndColors_InfoComment_Name};
                item.Appearance.Image = CreateColorImage(backgroundColor.Value);
                _documentCommentTypeComboBox.Items.Add(item);
            }

            if (warning.ContainsKey(typeof(BackgroundColor).Name))
            {
                var backgroundColor = (BackgroundColor) warning[typeof(BackgroundColor).Name];
                var data = new CommentWrapper(Severity.Medium, backgroundColor.Value);
                var item = new ValueListItem(data) {DisplayText = StringResources.Editor_FontsAndColors_WarningComment_Name};
                item.Appearance.Image = CreateColorImage(backgroundColor.Value);
                _documentCommentTypeComboBox.Items.Add(item);
            }

            if (error.ContainsKey(typeof(BackgroundColor).Name))
            {
                var backgroundColor = (BackgroundColor) error[typeof(BackgroundColor).Name];
                var data = new CommentWrapper(Severity.High, backgroundColor.Value);
                var item = new ValueListItem(data) {DisplayText = StringResources.Editor_FontsAndColors_ErrorComment_Name};
                item.Appearance.Image = CreateColorImage(backgroundColor.Value);
                _documentCommentTypeComboBox.Items.Add(item);
            }

            // Selecting the first item and refreshing the shared picker makes the picker show that
            // entry's color on load.
            _documentCommentTypeComboBox.SelectedIndex = 0;
            UpdateCommentColorPicker();
        }

        /// <summary>
        /// Builds seven tag entries in a fixed order: three file-tag colors (two backgrounds and
        /// text) followed by four internal-tag colors (two backgrounds, ghost background and text).
        /// </summary>
        private void SetTags()
        {
            _documentTagTypeComboBox.Items.Clear();
            var fileTag = _colorsSettings.StandardEditControlDisplaySettings.FileTagProperties;
            
            AddTagToComboBox(TagColorType.FileTagBackColor1, fileTag.BackgroundColor1, StringResources.Editor_FontsAndColors_FileTag_BackColor1_Name);
            AddTagToComboBox(TagColorType.FileTagBackColor2, fileTag.BackgroundColor2, StringResources.Editor_FontsAndColors_FileTag_BackColor2_Name);
            AddTagToComboBox(TagColorType.FileTagTextColor, fileTag.TextColor, StringResources.Editor_FontsAndColors_FileTag_TextColor_Name);


            var internalTag = _colorsSettings.StandardEditControlDisplaySettings.InternalTagProperties;
            
            AddTagToComboBox(TagColorType.InternalTagBackColor1, internalTag.BackgroundColor1, StringResources.Editor_FontsAndColors_InternalTag_BackColor1_Name);
            AddTagToComboBox(TagColorType.InternalTagBackColor2, internalTag.BackgroundColor2, StringResources.Editor_FontsAndColors_InternalTag_BackColor2_Name);
            AddTagToComboBox(TagColorType.InternalTagGhostColor, internalTag.GhostBackgroundColor, StringResources.Editor_FontsAndColors_InternalTag_GhostColor_Name);
            AddTagToComboBox(TagColorType.InternalTagTextColor, internalTag.TextColor, StringResources.Editor_FontsAndColors_InternalTag_TextColor_Name);

            // Index 0 is the file tag's first background color, which the shared tag picker shows
            // first.
            _documentTagTypeComboBox.SelectedIndex = 0;
            UpdateTagColorPicker();
        }

        /// <summary>
        /// Builds eight origin entries, one per TranslationOriginType listed, each seeded from its
        /// own status-column color in the settings.
        /// </summary>
        private void SetTranslationOrigin()
        {
            _translationOriginComboBox.Items.Clear();
            AddOriginToComboBox(TranslationOriginType.AutoPropagation, _colorsSettings.StatusColumnAutoPropagateOrigin, StringResources.Editor_FontsAndColors_Origin_Autopropagation_Name);
            AddOriginToComboBox(TranslationOriginType.Context, _colorsSettings.StatusColumnContextOrigin, StringResources.Editor_FontsAndColors_Origin_Context_Name);
            AddOriginToComboBox(TranslationOriginType.Interactive, _colorsSettings.StatusColumnInteractiveOrigin, StringResources.Editor_FontsAndColors_Origin_Interactive_Name);
            AddOriginToComboBox(TranslationOriginType.Machine, _colorsSettings.StatusColumnMachineOrigin, StringResources.Editor_FontsAndColors_Origin_Machine_Name);
            AddOriginToComboBox(TranslationOriginType.TM, _colorsSettings.StatusColumnTMOrigin, StringResources.Editor_FontsAndColors_Origin_TM_Name);
            AddOriginToComboBox(TranslationOriginType.Source, _colorsSettings.StatusColumnSourceOrigin, StringResources.Editor_FontsAndColors_Origin_Source_Name);
            AddOriginToComboBox(TranslationOriginType.AutomatedAligned, _colorsSettings.StatusColumnAutomatedAlignedOrigin, StringResources.Editor_FontsAndColors_Origin_AutomatedAlign_Name);
            AddOriginToComboBox(TranslationOriginType.Unknown, _colorsSettings.StatusColumnUnknownOrigin, StringResources.Editor_FontsAndColors_Origin_Unknown_Name);
            
            _translationOriginComboBox.SelectedIndex = 0;
            UpdateTranslationOriginColorPicker();
        }

        /// <summary>
        /// Builds eighteen status entries: six groups (auto-propagation, context, fuzzy, machine,
        /// perfect, rejected version), each with two background colors and one text color.
        /// </summary>
        private void SetTranslationStatusTags()
        {
            this._translationStatusComboBox.Items.Clear();
            AddStatusToComboBox(TranslationStatusTagColorType.Autopropagation1, this._colorsSettings.TranslationStatusAutoPropogateBG1, StringResources.Editor_FontsAndColors_Status_Autopropagation1);
            AddStatusToComboBox(TranslationStatusTagColorType.Autopropagation2, this._colorsSettings.TranslationStatusAutoPropogateBG2, StringResources.Editor_FontsAndColors_Status_Autopropagation2); 
            AddStatusToComboBox(TranslationStatusTagColorType.AutopropagationText, this._colorsSettings.TranslationStatusAutoPropogateText, StringResources.Editor_FontsAndColors_Status_AutopropagationText);
            AddStatusToComboBox(TranslationStatusTagColorType.Context1, this._colorsSettings.TranslationStatusContextBG1, StringResources.Editor_FontsAndColors_Status_Context1);
            AddStatusToComboBox(TranslationStatusTagColorType.Context2, this._colorsSettings.TranslationStatusContextBG2, StringResources.Editor_FontsAndColors_Status_Context2); 
            AddStatusToComboBox(TranslationStatusTagColorType.ContextText, this._colorsSettings.TranslationStatusContextText, StringResources.Editor_FontsAndColors_ContextText);
            AddStatusToComboBox(TranslationStatusTagColorType.Fuzzy1, this._colorsSettings.TranslationStatusFuzzyBG1, StringResources.Editor_FontsAndColors_Status_Fuzzy1);
            AddStatusToComboBox(TranslationStatusTagColorType.Fuzzy2, this._colorsSettings.TranslationStatusFuzzyBG2, StringResources.Editor_FontsAndColors_Status_Fuzzy2); 
            AddStatusToComboBox(TranslationStatusTagColorType.FuzzyText, this._colorsSettings.TranslationStatusFuzzyText, StringResources.Editor_FontsAndColors_FuzzyText);
            AddStatusToComboBox(TranslationStatusTagColorType.Machine1, this._colorsSettings.TranslationStatusMachineBG1, StringResources.Editor_FontsAndColors_Status_Machine1);
            AddStatusToComboBox(TranslationStatusTagColorType.Machine2, this._colorsSettings.TranslationStatusMachineBG2, StringResources.Editor_FontsAndColors_Status_Machine2); 
            AddStatusToComboBox(TranslationStatusTagColorType.MachineText, this._colorsSettings.TranslationStatusMachineText, StringResources.Editor_FontsAndColors_MachineText);
            AddStatusToComboBox(TranslationStatusTagColorType.Perfect1, this._colorsSettings.TranslationStatusPerfectBG1, StringResources.Editor_FontsAndColors_Status_Perfect1);
            AddStatusToComboBox(TranslationStatusTagColorType.Perfect2, this._colorsSettings.TranslationStatusPerfectBG2, StringResources.Editor_FontsAndColors_Status_Perfect2); 
            AddStatusToComboBox(TranslationStatusTagColorType.PerfectText, this._colorsSettings.TranslationStatusPerfectText, StringResources.Editor_FontsAndColors_PerfectText);
            AddStatusToComboBox(TranslationStatusTagColorType.MatchRejectedVersion1, this._colorsSettings.FromRejectedVersionBG1, StringResources.Editor_FontsAndColors_Status_RejectedVersion1);
            AddStatusToComboBox(TranslationStatusTagColorType.MatchRejectedVersion2, this._colorsSettings.FromRejectedVersionBG2, StringResources.Editor_FontsAndColors_Status_RejectedVersion2); 
            AddStatusToComboBox(TranslationStatusTagColorType.MatchRejectedVersionText, this._colorsSettings.FromRejectedVersionText, StringResources.Editor_FontsAndColors_Status_RejectedVersionText);

            this._translationStatusComboBox.SelectedIndex = 0;
            this.UpdateTranslationStatusColorPicker();
        }

        /// <summary>
        /// Pairs the tag type with its working color in a wrapper, and gives the item a swatch so
        /// the list shows the current color next to its name.
        /// </summary>
        private void AddTagToComboBox(TagColorType tagColorType, Color color, string displayText)
        {
            var data = new DocumentTagWrapper(tagColorType, color);
            var item = new ValueListItem(data) {DisplayText = displayText};
            item.Appearance.Image = CreateColorImage(color);
            _documentTagTypeComboBox.Items.Add(item);
        }

        /// <summary>
        /// Same pattern as AddTagToComboBox, for the translation-origin list.
        /// </summary>
        private void AddOriginToComboBox(TranslationOriginType originType, Color color, string displayText)
        {
            var data = new TranslationOriginWrapper(originType, color);
            var item = new ValueListItem(data) {DisplayText = displayText};
            item.Appearance.Image = CreateColorImage(color);
            this._translationOriginComboBox.Items.Add(item);
        }

        /// <summary>
        /// Same pattern as AddTagToComboBox, for the translation-status list.
        /// </summary>
        private void AddStatusToComboBox(TranslationStatusTagColorType statusType, Color color, string displayText)
        {
            var data = new TranslationStatusWrapper(statusType, color);
            var item = new ValueListItem(data) { DisplayText = displayText };
            item.Appearance.Image = CreateColorImage(color);
            this._translationStatusComboBox.Items.Add(item);
        }
        
        /// <summary>
        /// Returns a new 20×15 swatch filled with the color and outlined in gray. The caller keeps
        /// the bitmap; only the brush and Graphics are disposed here.
        /// </summary>
        private Image CreateColorImage(Color c)
        {
            var image = new Bitmap(20, 15);
            using (var brush = new SolidBrush(c))
            {
                using (var g = Graphics.FromImage(image))
                {
                    g.FillRectangle(brush, 0, 0, image.Width, image.Height);
                    // DrawRectangle's outline reaches one pixel past its width and height, so
                    // Width-1 by Height-1 keeps the border inside pixels 0–19 by 0–14.
                    g.DrawRectangle(Pens.Gray, 0, 0, image.Width - 1, image.Height - 1);
                }
            }
            return image;
        }

        /// <summary>
        /// Shows the selected comment entry's color in the shared picker. SelectedItem is read
        /// without a null check, so an item must be selected before this is called.
        /// </summary>
        private void UpdateCommentColorPicker()
        {
            _isUpdatingCommentColor = true;

            var commentWrapper = (CommentWrapper) _documentCommentTypeComboBox.SelectedItem.DataValue;
            _documentCommentColorComboBox.Color = commentWrapper.Color;

            _isUpdatingCommentColor = false;
        }

        /// <summary>
        /// Shows the selected tag entry's color in the shared tag picker; as with comments, an item
        /// must already be selected.
        /// </summary>
        private void UpdateTagColorPicker()
        {
            _isUpdatingTagColor = true;

            var tagWrapper = (DocumentTagWrapper) _documentTagTypeComboBox.SelectedItem.DataValue;
            _documentTagColorComboBox.Color = tagWrapper.Color;

            _isUpdatingTagColor = false;
        }

        /// <summary>
        /// Shows the selected origin entry's color in the shared origin picker, with the origin
        /// flag raised during the assignment.
        /// </summary>
        private void UpdateTranslationOriginColorPicker()
        {
            this._isUpdatingOriginColor = true;
            var originWrapper = (TranslationOriginWrapper)this._translationOriginComboBox.SelectedItem.DataValue;
            this._translationOriginColorComboBox.Color = originWrapper.Color;
            this._isUpdatingOriginColor = false;
        }

        /// <summary>
        /// Shows the selected status entry's color in the shared status picker, with the status
        /// flag raised during the assignment.
        /// </summary>
        private void UpdateTranslationStatusColorPicker()
        {
            this._isUpdatingStatusColor = true;
            var statusWrapper = (TranslationStatusWrapper)this._translationStatusComboBox.SelectedItem.DataValue;
            this._translationStatusColorComboBox.Color = statusWrapper.Color;
            this._isUpdatingStatusColor = false;
        }

        /// <summary>
        /// Runs when the user commits a new comment type; it only refreshes the picker, and no
        /// wrapper changes.
        /// </summary>
        private void _documentCommentTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_documentCommentTypeComboBox.SelectedItem != null)
            {
                UpdateCommentColorPicker();
            }
        }

        /// <summary>
        /// Stores the user's pick in the selected comment wrapper, not in the settings;
        /// ApplySettings carries it over later. The item's swatch is redrawn so the list reflects
        /// the new color.
        /// </summary>
        private void _documentCommentColorComboBox_ColorChanged(object sender, EventArgs e)
        {
            if (_documentCommentTypeComboBox.SelectedItem != null && !_isUpdatingCommentColor)
            {
                var commentWrapper = (CommentWrapper) _documentCommentTypeComboBox.SelectedItem.DataValue;
                commentWrapper.Color = _documentCommentColorComboBox.Color;
                _documentCommentTypeComboBox.SelectedItem.Appearance.Image = CreateColorImage(commentWrapper.Color);
            }
        }

        /// <summary>
        /// Runs when the user commits a new tag type; it refreshes the shared tag picker from the
        /// newly selected wrapper.
        /// </summary>
        private void _documentTagTypeComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (_documentTagTypeComboBox.SelectedItem != null)
            {
                UpdateTagColorPicker();
            }
        }

        /// <summary>
        /// Stores the picked color in the selected tag wrapper and redraws its swatch; the settings
        /// object stays unchanged until ApplySettings.
        /// </summary>
        private void _documentTagColorComboBox_ColorChanged(object sender, EventArgs e)
        {
            if (_documentTagTypeComboBox.SelectedItem != null && !_isUpdatingTagColor)
            {
                var tagWrapper = (DocumentTagWrapper) _documentTagTypeComboBox.SelectedItem.DataValue;
                tagWrapper.Color = _documentTagColorComboBox.Color;
                _documentTagTypeComboBox.SelectedItem.Appearance.Image = CreateColorImage(tagWrapper.Color);
            }
        }

        /// <summary>
        /// Also skips while the origin flag is raised, in addition to the null check the comment
        /// and tag handlers make.
        /// </summary>
        private void _translationOriginComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this._translationOriginComboBox.SelectedItem != null && !this._isUpdatingOriginColor)
            {
                this.UpdateTranslationOriginColorPicker();
            }
        }

        /// <summary>
        /// Stores the picked color in the selected origin wrapper and redraws its swatch, unless
        /// the change came from UpdateTranslationOriginColorPicker.
        /// </summary>
        private void _translationOriginColorComboBox_ColorChanged(object sender, EventArgs e)
        {
            if (this._translationOriginComboBox.SelectedItem != null && !this._isUpdatingOriginColor)
            {
                var originWrapper = (TranslationOriginWrapper)this._translationOriginComboBox.SelectedItem.DataValue;
                originWrapper.Color = this._translationOriginColorComboBox.Color;
                this._translationOriginComboBox.SelectedItem.Appearance.Image = this.CreateColorImage(originWrapper.Color);
            }
        }

        /// <summary>
        /// Also checks the status flag before refreshing the shared status picker from the selected
        /// wrapper.
        /// </summary>
        private void _translationStatusComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (this._translationStatusComboBox.SelectedItem != null && !this._isUpdatingStatusColor)
            {
                this.UpdateTranslationStatusColorPicker();
            }
        }

        /// <summary>
        /// Stores the picked color in the selected status wrapper and redraws its swatch, unless
        /// the flag shows the change came from UpdateTranslationStatusColorPicker.
        /// </summary>
        private void _translationStatusColorComboBox_ColorChanged(object sender, EventArgs e)
        {
            if (this._translationStatusComboBox.SelectedItem != null && !this._isUpdatingStatusColor)
            {
                var statusWrapper = (TranslationStatusWrapper)this._translationStatusComboBox.SelectedItem.DataValue;
                statusWrapper.Color = this._translationStatusColorComboBox.Color;
                this._translationStatusComboBox.SelectedItem.Appearance.Image = this.CreateColorImage(statusWrapper.Color);
            }
        }
    }
}
