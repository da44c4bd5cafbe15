/*
 * Converts ConfirmationLevel values to localized labels and back, and wraps one value so a list
 * control can display it by label. GetText and GetValue read the same six resource strings, so a
 * label produced by GetText maps back to its value, and anything outside that set becomes
 * Unspecified.
 */
using Garletor.Core.Globalization;
using Garletor.Utilities.BatchSearchReplace.Properties;

namespace Garletor.Utilities.BatchSearchReplace
{
    public class SegmentStatus
    {
        /// <summary>
        /// A status as a list item: it shows as its localized label.
        /// </summary>
        public SegmentStatus(ConfirmationLevel status)
        {
            Status = status;
        }

        public ConfirmationLevel Status { get; }

        public override string ToString()
        {
            return GetText(Status);
        }

        public static string GetText(ConfirmationLevel status)
        {
            switch (status)
            {
                case ConfirmationLevel.Draft:
                    return Resources.stsDraft;
                case ConfirmationLevel.Translated:
                    return Resources.stsTranslated;
                case ConfirmationLevel.RejectedTranslation:
                    return Resources.stsRejectedTranslation;
                case ConfirmationLevel.RejectedSignOff:
                    return Resources.stsRejectedSignOff;
                case ConfirmationLevel.ApprovedTranslation:
                    return Resources.stsApprovedTranslation;
                case ConfirmationLevel.ApprovedSignOff:
                    return Resources.stsApprovedSignOff;
                // Unspecified, and any enum value outside the six named cases (such as an integer
                // cast to ConfirmationLevel), shows the generic unspecified label.
                default:
                    return Resources.stsUnspecified;
            }
        }

        /// <summary>
        /// Matching uses exact, case-sensitive string equality:
        /// GetValue(GetText(ConfirmationLevel.Draft)) returns Draft, but the same label with other
        /// casing or extra spaces returns Unspecified.
        /// </summary>
        public static ConfirmationLevel GetValue(string status)
        {
            if (status == Resources.stsDraft)
                return ConfirmationLevel.Draft;
            if (status == Resources.stsTranslated)
                return ConfirmationLevel.Translated;
            if (status == Resources.stsRejectedTranslation)
                return ConfirmationLevel.RejectedTranslation;
            if (status == Resources.stsRejectedSignOff)
                return ConfirmationLevel.RejectedSignOff;
            if (status == Resources.stsApprovedTranslation)
                return ConfirmationLevel.ApprovedTranslation;
            if (status == Resources.stsApprovedSignOff)
                return ConfirmationLevel.ApprovedSignOff;
            // Any text that matches no label ends here.
            return ConfirmationLevel.Unspecified;
        }
    }
}
