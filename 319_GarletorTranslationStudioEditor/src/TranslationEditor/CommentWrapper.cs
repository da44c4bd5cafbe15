using System.Drawing;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// The background colour of the comments of one severity as the colours page edits it.
    /// </summary>
    internal class CommentWrapper
    {
        private readonly Severity _severity;

        public CommentWrapper(Severity severity, Color color)
        {
            _severity = severity;
            Color = color;
        }

        public Color Color { get; set; }

        /// <summary>
        /// Puts the colour into the background of the severity's comment formatting.
        /// </summary>
        public void ApplyChanges(IDisplaySettings settings)
        {
            var displaySettings = settings.StandardEditControlDisplaySettings;
            var formatting = _severity == Severity.Low ? displaySettings.InformationCommentFormatting
                : _severity == Severity.Medium ? displaySettings.WarningCommentFormatting
                : displaySettings.ErrorCommentFormatting;
            formatting.Add(new BackgroundColor(Color));
        }
    }
}
