/*
 * Decides whether a segment should be a go-to target by its confirmation status. IsGoToSegment
 * maps the segment's ConfirmationLevel to the matching GoToStatus value. It then tests that value
 * against the status given at construction with a bitwise AND, so one predicate can accept several
 * statuses.
 */
using Garletor.Core.Globalization;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Implementation.Editor.EventArgs;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.GoTo
{
    public class GoToStatusPredicate : IGoToPredicate
    {
        /// <summary>
        /// The match test reads this as a bit mask: a segment matches when its mapped status shares
        /// a bit with it.
        /// </summary>
        private readonly GoToStatus _goToStatus;

        public GoToStatusPredicate(GoToStatus goToStatus)
        {
            _goToStatus = goToStatus;
        }

        public bool IsGoToSegment(ITranslatableDocument document, ISegmentContainerNode segment, IFrameworkDocument sourceFrameWorkDocument) => (GetSegmentGoToStatus(segment) & _goToStatus) != GoToStatus.None;

        private GoToStatus GetSegmentGoToStatus(ISegmentContainerNode segment)
        {
            if (segment == null)
            {
                // A null segment maps to None instead of throwing on the property access below.
                return GoToStatus.None;
            }

            switch (segment.Segment.Properties.ConfirmationLevel)
            {
                case ConfirmationLevel.Unspecified:
                {
                    return GoToStatus.UnspecifiedConfirmationLevel;
                }

                case ConfirmationLevel.Draft:
                {
                    return GoToStatus.Draft;
                }

                case ConfirmationLevel.Translated:
                {
                    return GoToStatus.Translated;
                }

                case ConfirmationLevel.RejectedTranslation:
                {
                    return GoToStatus.RejectedTranslation;
                }

                case ConfirmationLevel.ApprovedTranslation:
                {
                    return GoToStatus.ApprovedTranslation;
                }

                case ConfirmationLevel.RejectedSignOff:
                {
                    return GoToStatus.RejectedSignOff;
                }

                case ConfirmationLevel.ApprovedSignOff:
                {
                    return GoToStatus.ApprovedSignOff;
                }

                // Any confirmation level not listed above also maps to None, like a null segment.
                default:
                {
                    return GoToStatus.None;
                }
            }
        }
    }
}
