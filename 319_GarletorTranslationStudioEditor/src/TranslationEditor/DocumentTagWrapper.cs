/*
 * Holds one tag colour that the colours page edits, together with the kind of tag colour it stands
 * for. ApplyChanges writes the colour into the tag painting properties of the standard edit
 * control display settings, so the settings change only when ApplyChanges is called.
 */
using System.Drawing;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// One colour of the file or internal tags as the colours page edits it.
    /// </summary>
    internal class DocumentTagWrapper
    {
        /// <summary>
        /// Picks both the tag family (file or internal) and the painting property the colour goes
        /// to.
        /// </summary>
        private readonly TagColorType _tagColorType;

        public DocumentTagWrapper(TagColorType tagColorType, Color color)
        {
            _tagColorType = tagColorType;
            Color = color;
        }

        public Color Color { get; set; }

        /// <summary>
        /// Puts the colour into the tag painting properties it belongs to.
        /// </summary>
        public void ApplyChanges(IDisplaySettings settings)
        {
            var displaySettings = settings.StandardEditControlDisplaySettings;
            // A value counts as a file tag colour when it lies from FileTagBackColor1 to
            // FileTagTextColor inclusive, so all file tag members have to stay in that range of
            // the enum.
            var isFileTag = _tagColorType >= TagColorType.FileTagBackColor1 && _tagColorType <= TagColorType.FileTagTextColor;
            TagPaintingProperties properties = isFileTag ? displaySettings.FileTagProperties : displaySettings.InternalTagProperties;
            // Each pair of cases sets the same property on whichever properties object was picked
            // above; a value with no case leaves the properties unchanged.
            switch (_tagColorType)
            {
                case TagColorType.FileTagBackColor1:
                case TagColorType.InternalTagBackColor1:
                    properties.BackgroundColor1 = Color;
                    break;
                case TagColorType.FileTagBackColor2:
                case TagColorType.InternalTagBackColor2:
                    properties.BackgroundColor2 = Color;
                    break;
                case TagColorType.FileTagGhostColor:
                case TagColorType.InternalTagGhostColor:
                    properties.GhostBackgroundColor = Color;
                    break;
                case TagColorType.FileTagTextColor:
                case TagColorType.InternalTagTextColor:
                    properties.TextColor = Color;
                    break;
            }
        }
    }
}
