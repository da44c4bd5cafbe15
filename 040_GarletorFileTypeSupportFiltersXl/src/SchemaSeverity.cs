/*
 * Pairs an ErrorLevel with a localized display string for the settings UI, and maps a displayed
 * string back to its level. The constructor picks the string from StringResources, ToString shows
 * it in lists, and ConvertLocalizedLevel reverses the mapping using the same resources.
 */
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.WinUI
{
    //Non-ui class but related to the settings UI
    public class SchemaSeverity
    {
        public SchemaSeverity(ErrorLevel level)
        {
            ErrorLevel = level;
            // A level not listed here leaves LocalisedString null.
            switch (level)
            {
                case ErrorLevel.Error:
                    LocalisedString = StringResources.Sev_Error;
                    break;
                case ErrorLevel.Note:
                    LocalisedString = StringResources.Sev_Note;
                    break;
                case ErrorLevel.Undefined:
                    LocalisedString = StringResources.Sev_Undefined;
                    break;
                case ErrorLevel.Warning:
                    LocalisedString = StringResources.Sev_Warning;
                    break;
            }
        }

        /// <summary>
        /// Leaves ErrorLevel at its default and LocalisedString null.
        /// </summary>
        public SchemaSeverity()
        {
        }

        public ErrorLevel ErrorLevel { get; }

        public string LocalisedString { get; }

        /// <summary>
        /// Matching is exact and case-sensitive, and any unmatched text yields Undefined; for
        /// example, the Sev_Note text returns Note.
        /// </summary>
        public static ErrorLevel ConvertLocalizedLevel(string localizedLevel)
        {
            if (StringResources.Sev_Error.Equals(localizedLevel))
            {
                return ErrorLevel.Error;
            }

            if (StringResources.Sev_Note.Equals(localizedLevel))
            {
                return ErrorLevel.Note;
            }

            if (StringResources.Sev_Warning.Equals(localizedLevel))
            {
                return ErrorLevel.Warning;
            }

            return ErrorLevel.Undefined;
        }

        public override string ToString()
        {
            return LocalisedString;
        }
    }
}
