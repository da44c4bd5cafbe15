using System.Collections.Generic;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common;

namespace Garletor.TranslationStudio.Editor.Messages
{
    /// <summary>
    /// Helper methods to deal with messages or simply to avoid duplication of messages' related code.
    /// </summary>
    internal static class MessageUtil
    {
        /// <summary>
        /// Helper method to work out the count of errors, warnings, notes
        /// and to establish the maximum error level present in the messages.
        /// </summary>
        /// <param name="messages">The messages to count and to find the max error level.</param>
        /// <param name="icon">An icons that represents the error level.</param>
        /// <param name="description">A short description representing the error level and the count of warnings, errors and notes.</param>
        public static void GetOverallMessageInfo(IEnumerable<IMessage> messages, out Icon icon, out string description)
        {
            // Starts at Unspecified so an empty sequence gives the default icon and counts of 0,
            // 0, 0.
            ErrorLevel messageLevel = ErrorLevel.Unspecified;
            int errors = 0;
            int warnings = 0;
            int notes = 0;

            foreach (IMessage message in messages)
            {
                messageLevel = GetMaxLevel(messageLevel, message.Level);

                // Levels other than Error, Warning and Note still take part in the max level but
                // are not counted.
                switch (message.Level)
                {
                    case ErrorLevel.Error:
                        errors++;
                        break;
                    case ErrorLevel.Warning:
                        warnings++;
                        break;
                    case ErrorLevel.Note:
                        notes++;
                        break;
                }
            }

            // The icon reflects the most severe level seen; for example one error and five notes
            // give the error icon with "1, 0, 5" counts.
            switch (messageLevel)
            {
                case ErrorLevel.Error:
                    icon = _smallErrorIcon;
                    break;
                case ErrorLevel.Warning:
                    icon = _smallWarningIcon;
                    break;
                case ErrorLevel.Note:
                    icon = _smallNoteIcon;
                    break;
                default:
                    icon = _defaultIcon;
                    break;
            }

            description = string.Format(StringResources.MessagesWindow_Description, errors, warnings, notes);
        }

        /// <summary>
        /// Severity order is Error, then Warning, then Note, then Unspecified; any other level
        /// falls through to Unspecified.
        /// </summary>
        private static ErrorLevel GetMaxLevel(ErrorLevel level1, ErrorLevel level2)
        {
            if ((level1 == ErrorLevel.Error) || (level2 == ErrorLevel.Error))
            {
                return ErrorLevel.Error;
            }
            if ((level1 == ErrorLevel.Warning) || (level2 == ErrorLevel.Warning))
            {
                return ErrorLevel.Warning;
            }
            if ((level1 == ErrorLevel.Note) || (level2 == ErrorLevel.Note))
            {
                return ErrorLevel.Note;
            }
            return ErrorLevel.Unspecified;
        }

        /// <summary>
        /// These icons are created once when the class is first used and are shared by every
        /// caller, so callers must not dispose them.
        /// </summary>
        public static Icon _smallErrorIcon = new Icon(ImageResources.error, 16, 16);
        public static Icon _smallWarningIcon = new Icon(ImageResources.warning, 16, 16);
        public static Icon _smallNoteIcon = new Icon(ImageResources.information, 16, 16);
        public static Icon _defaultIcon = new Icon(Editor.PluginResources.MessagesViewPart_Icon, 16, 16);
    }
}
