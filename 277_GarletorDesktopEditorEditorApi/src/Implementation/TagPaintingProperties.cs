/*
 * Holds the colours and font style used to paint tags, and saves and loads them through a settings
 * group. Constructors that receive fewer colours derive the rest from the background: a second
 * background at half brightness and a ghost background halfway to white. Saving and loading build
 * the same keys, the caller's settingId followed by a fixed suffix for each property, so a group
 * must be read back with the id it was saved under. Loading keeps the current value of any key the
 * group does not hold.
 */
using System.Drawing;
using Garletor.Core.Settings;

namespace Garletor.DesktopEditor.EditorApi.Implementation
{
    /// <summary>
    /// Tag painting properties based on solid colours
    /// </summary>
    public class TagPaintingProperties: ITagPaintingProperties
    {
        #region Private members

        Color _OutlineColor;
        Color _BackgroundColor1;
        Color _BackgroundColor2;
        Color _GhostBackgroundColor;
        Color _TextColor;
        /// <summary>
        /// Stays Regular unless the five-argument constructor, the setter or a loaded setting
        /// changes it.
        /// </summary>
        FontStyle _TextFormatting = FontStyle.Regular;

        /// <summary>
        /// Suffixes appended to the settingId; for example, an id of "Tag" gives the key
        /// "TagOutlineColor".
        /// </summary>
        const string SettingOutlineColor = "OutlineColor";
        const string SettingBackgroundColor1 = "BackgroundColor1";
        const string SettingBackgroundColor2 = "BackgroundColor2";
        const string SettingGhostBackgroundColor = "GhostBackgroundColor";
        const string SettingTextColor = "TextColor";
        const string SettingTextFormatting = "TextFormatting";

        /// <summary>
        /// Moves a channel halfway toward 255, with integer division: 100 gives 255 - 155/2 = 178,
        /// 0 gives 128, and 255 stays 255.
        /// </summary>
        private static int Brighten(int rgb)
        {
            return 255 - (255 - rgb) / 2;
        }

        /// <summary>
        /// Halves a channel with integer division, so 101 gives 50.
        /// </summary>
        private static int Darken(int rgb)
        {
            return rgb / 2;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A background of (200,100,0) gives a second background of (100,50,0) and a ghost
        /// background of (228,178,128). The three-channel FromArgb makes both derived colours fully
        /// opaque, whatever alpha the input had.
        /// </summary>
        public TagPaintingProperties(Color outlineColor, Color backgroundColor, Color textColor)
        {
            _OutlineColor = outlineColor;
            _BackgroundColor1 = backgroundColor;
            _BackgroundColor2 = Color.FromArgb(Darken(backgroundColor.R),
                                               Darken(backgroundColor.G),
                                               Darken(backgroundColor.B));
            _GhostBackgroundColor = Color.FromArgb(Brighten(backgroundColor.R),
                                                   Brighten(backgroundColor.G),
                                                   Brighten(backgroundColor.B));
            _TextColor = textColor;
        }

        /// <summary>
        /// Only the ghost colour is derived here, and it comes from the first background alone.
        /// </summary>
        public TagPaintingProperties(Color outlineColor, Color backgroundColor1, Color backgroundColor2, Color textColor)
        {
            _OutlineColor = outlineColor;
            _BackgroundColor1 = backgroundColor1;
            _BackgroundColor2 = backgroundColor2;
            _GhostBackgroundColor = Color.FromArgb(Brighten(backgroundColor1.R),
                                                   Brighten(backgroundColor1.G),
                                                   Brighten(backgroundColor1.B));
            _TextColor = textColor;
        }

        public TagPaintingProperties(Color outlineColor, Color backgroundColor1, Color backgroundColor2, Color textColor, FontStyle textFormatting)
        {
            _OutlineColor = outlineColor;
            _BackgroundColor1 = backgroundColor1;
            _BackgroundColor2 = backgroundColor2;
            _GhostBackgroundColor = Color.FromArgb(Brighten(backgroundColor1.R),
                                                   Brighten(backgroundColor1.G),
                                                   Brighten(backgroundColor1.B));
            _TextColor = textColor;
            _TextFormatting = textFormatting;
        }

        #endregion

        #region Public methods

        public Color OutlineColor
        {
            get
            {
                return _OutlineColor;
            }
            set
            {
                _OutlineColor = value;
            }
        }

        /// <summary>
        /// Setting this does not recompute BackgroundColor2 or GhostBackgroundColor; those keep the
        /// values they already have.
        /// </summary>
        public Color BackgroundColor1
        {
            get
            {
                return _BackgroundColor1;
            }
            set
            {
                _BackgroundColor1 = value;
            }
        }

        public Color BackgroundColor2
        {
            get
            {
                return _BackgroundColor2;
            }
            set
            {
                _BackgroundColor2 = value;
            }
        }

        public Color GhostBackgroundColor
        {
            get
            {
                return _GhostBackgroundColor;
            }
            set
            {
                _GhostBackgroundColor = value;
            }
        }

        public Color TextColor
        {
            get
            {
                return _TextColor;
            }
            set
            {
                _TextColor = value;
            }
        }

        public FontStyle TextFormatting
        {
            get
            {
                return _TextFormatting;
            }
            set
            {
                _TextFormatting = value;
            }
        }

        /// <summary>
        /// Writes all five colours and the text formatting under keys built from settingId.
        /// </summary>
        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string settingId)
        {
            SaveColorSetting(settingsGroup, settingId + SettingOutlineColor, _OutlineColor);
            SaveColorSetting(settingsGroup, settingId + SettingBackgroundColor1, _BackgroundColor1);
            SaveColorSetting(settingsGroup, settingId + SettingBackgroundColor2, _BackgroundColor2);
            SaveColorSetting(settingsGroup, settingId + SettingGhostBackgroundColor, _GhostBackgroundColor);
            SaveColorSetting(settingsGroup, settingId + SettingTextColor, _TextColor);
            // The formatting is stored as its enum name, so Bold together with Italic becomes
            // "Bold, Italic", which Enum.Parse reads back as the same flags.
            settingsGroup.GetSetting<string>(settingId + SettingTextFormatting, _TextFormatting.ToString()).Value =
                TextFormatting.ToString();
        }

        /// <summary>
        /// Each key found in the group replaces its field. The ghost and second background are read
        /// as stored and are not derived again from the loaded first background.
        /// </summary>
        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string settingId)
        {
            _OutlineColor = LoadColorSetting(settingsGroup, settingId + SettingOutlineColor, _OutlineColor);
            _BackgroundColor1 = LoadColorSetting(settingsGroup, settingId + SettingBackgroundColor1, _BackgroundColor1);
            _BackgroundColor2 = LoadColorSetting(settingsGroup, settingId + SettingBackgroundColor2, _BackgroundColor2);
            _GhostBackgroundColor = LoadColorSetting(settingsGroup, settingId + SettingGhostBackgroundColor,
                                                     _GhostBackgroundColor);
            _TextColor = LoadColorSetting(settingsGroup, settingId + SettingTextColor, _TextColor);
            string text_formatting = "";
            if (settingsGroup.GetSetting<string>(settingId + SettingTextFormatting, out text_formatting))
            {
                // A stored string that names no FontStyle makes Enum.Parse throw; by then the
                // colours have already been replaced.
                _TextFormatting = (FontStyle)(System.Enum.Parse(typeof(FontStyle), text_formatting));
            }
        }

        /// <summary>
        /// Returns the stored colour when the group reports the key as present, otherwise the
        /// passed value, which the callers set to the field's current colour.
        /// </summary>
        private Color LoadColorSetting(ISettingsGroup settingsGroup, string settingId, Color defaultColor)
        {
            Color color_setting;
            if (settingsGroup.GetSetting<Color>(settingId, out color_setting))
            {
                return color_setting;
            }
            return defaultColor;
        }

        /// <summary>
        /// Writes through the setting object that GetSetting returns, and passes Color.Empty as
        /// that call's default.
        /// </summary>
        private void SaveColorSetting(ISettingsGroup settingsGroup, string settingId, Color color)
        {
            settingsGroup.GetSetting<Color>(settingId, Color.Empty).Value = color;
        }

        #endregion
    }
}
