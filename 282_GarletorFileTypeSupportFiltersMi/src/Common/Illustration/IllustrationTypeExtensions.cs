/*
 * Maps nullable illustration types to lowercase display words and classifies them as older-format
 * or diagram kinds. The checks are plain comparisons with no shared state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
    public static class IllustrationTypeExtensions
    {
        /// <summary>
        /// Both shape kinds map to "shape". GroupShape, Group, Group2007 and Canvas map to "group",
        /// Picture maps to "picture", and Diagram maps to "smartart". Null and any unlisted type,
        /// such as DiagramPoint, return an empty string.
        /// </summary>
        public static string IllustrationTypeDisplay(this IllustrationType? illustrationType)
        {
            if (illustrationType != null)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Shape:
                    case IllustrationType.Shape2007:
                        return "shape";

                    case IllustrationType.GroupShape:
                        
                    case IllustrationType.Group:
                    case IllustrationType.Group2007:
                    case IllustrationType.Canvas:
                        return "group";

                    case IllustrationType.Picture:
                        return "picture";

                    case IllustrationType.Diagram:
                        return "smartart";
                }
            }

            return string.Empty;
        }

        public static bool IsOldType(this IllustrationType illustrationType)
        {
            // True only for Shape2007 and Group2007.
            return illustrationType == IllustrationType.Shape2007 || illustrationType == IllustrationType.Group2007;
        }

        public static bool IsDiagramType(this IllustrationType? illustrationType)
        {
            // A null type returns false here, so the null tests repeated in the expression below
            // always pass. Diagram and DiagramPoint are the only types that return true.
            if (illustrationType == null)
            {
                return false;
            }

            return (illustrationType != null && illustrationType.Value == IllustrationType.Diagram) ||
                   (illustrationType != null && illustrationType.Value == IllustrationType.DiagramPoint);
        }
    }
}
