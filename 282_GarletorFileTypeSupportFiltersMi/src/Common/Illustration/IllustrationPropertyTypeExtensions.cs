/*
 * Builds the ContextData records that describe an illustration's alternative-text properties. The
 * public ContextData method picks the resource strings from the property kind and, for titles,
 * descriptions and the default case, also from the illustration type. The four diagram kinds build
 * their records inline from DrawingMLResources, and the other kinds go through private helpers
 * that use ContextInformationResources. Every record is built with Color.Silver and with
 * illustrationName passed through ContextInformationHelper.FormatDescription. Two further
 * predicates report whether a property type, or its string form, denotes a diagram point.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Helpers;

using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Resources;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Illustration
{
    public static class IllustrationPropertyTypeExtensions
    {
        /// <summary>
        /// Entry point for callers. Title and Description also depend on illustrationType. The
        /// diagram kinds ignore it. Any property type not matched below goes to the default branch,
        /// which chooses between text-box and old-group wording.
        /// </summary>
        public static ContextData ContextData(this IllustrationPropertyType illustrationPropertyType, string illustrationName, IllustrationType? illustrationType)
        {
            switch (illustrationPropertyType)
            {
                case IllustrationPropertyType.Title:
                    return GetAlternativeTitleContextDataDescription(illustrationName, illustrationType);

                case IllustrationPropertyType.Description:
                    return GetAlternativeDescriptionContextDataDescription(illustrationName, illustrationType);

                // The diagram cases take their name and code from DrawingMLResources rather than
                // ContextInformationResources. Each title and description pair differs only in the
                // name resource and the format string that receives illustrationName.
                case IllustrationPropertyType.DiagramTitle:
                    return new ContextData(DrawingMLResources.AlternativeContextInformationTitleName, DrawingMLResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramContextInformationTitle, illustrationName), Color.Silver);

                case IllustrationPropertyType.DiagramDescription:
                    return new ContextData(DrawingMLResources.AlternativeContextInformationDescriptionName, DrawingMLResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramContextInformationDescription, illustrationName), Color.Silver);

                case IllustrationPropertyType.DiagramPointTitle:
                    return new ContextData(DrawingMLResources.AlternativeContextInformationTitleName, DrawingMLResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramPointContextInformationTitle, illustrationName), Color.Silver);

                case IllustrationPropertyType.DiagramPointDescription:
                    return new ContextData(DrawingMLResources.AlternativeContextInformationDescriptionName, DrawingMLResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(DrawingMLResources.AlternativeDiagramPointContextInformationDescription, illustrationName), Color.Silver);

                default:

                    // The fallback covers every property type not listed above. The illustration
                    // type still decides between the text-box and the Group2007 wording.
                    return GetAlternativeTextContextInformationDescription(illustrationName, illustrationType);
            }
        }

        /// <summary>
        /// Title wording is chosen by illustration type. GroupShape and Group share the group
        /// wording, and Picture gets the image wording. Null, Group2007 and any type not listed
        /// reach the text-box wording after the switch. For example, Picture with the name "Logo"
        /// formats AlternativeImageTitleContextInformationDescription with "Logo".
        /// </summary>
        private static ContextData GetAlternativeTitleContextDataDescription(string illustrationName, IllustrationType? illustrationType)
        {
            if (illustrationType != null)
            {
                switch (illustrationType.Value)
                {
                    // Group2007 only breaks out of the switch, so it reaches the text-box fallback
                    // below instead of the group wording used by the newer group kinds.
                    case IllustrationType.Group2007:
                        break;
                    case IllustrationType.GroupShape:
                    case IllustrationType.Group:
                        return new ContextData(ContextInformationResources.AlternativeTitleContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeGroupTitleContextInformationDescription, illustrationName), Color.Silver);

                    case IllustrationType.Picture:
                        return new ContextData(ContextInformationResources.AlternativeTitleContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeImageTitleContextInformationDescription, illustrationName), Color.Silver);
                }
            }
            
            return new ContextData(ContextInformationResources.AlternativeTitleContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeTextBoxTitleContextInformationDescription, illustrationName), Color.Silver);
        }

        /// <summary>
        /// Works like the title helper but uses the description format strings. Picture gets the
        /// image wording. Null, Group2007 and unlisted types end with the text-box description
        /// wording.
        /// </summary>
        private static ContextData GetAlternativeDescriptionContextDataDescription(string illustrationName, IllustrationType? illustrationType)
        {
            if (illustrationType != null)
            {
                switch (illustrationType.Value)
                {
                    case IllustrationType.Group2007:
                        break;
                    case IllustrationType.GroupShape:
                    case IllustrationType.Group:
                        return new ContextData(ContextInformationResources.AlternativeTitleContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeGroupDescriptionContextInformationDescription, illustrationName), Color.Silver);

                    case IllustrationType.Picture:
                        return new ContextData(ContextInformationResources.AlternativeDescriptionContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeImageDescriptionContextInformationDescription, illustrationName), Color.Silver);
                }
            }            
        
            return new ContextData(ContextInformationResources.AlternativeDescriptionContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeTextBoxDescriptionContextInformationDescription, illustrationName), Color.Silver);
        }

        /// <summary>
        /// Used for the default property kind, where the choice is the reverse of the title and
        /// description helpers. Only Group2007 gets the group wording. Null, Group, GroupShape and
        /// every other type get the text-box wording; for example, IllustrationType.Group yields
        /// AlternativeTextBoxTextContextInformationDescription.
        /// </summary>
        private static ContextData GetAlternativeTextContextInformationDescription(string illustrationName, IllustrationType? illustrationType)
        {
            if (!IsOldGroupIllustration(illustrationType))
            {
                return GetAlternativeTextBoxTextContextInformationDescription(illustrationName);
            }

            return GetAlternativeGroupTextContextInformationDescription(illustrationName);
        }

        private static bool IsOldGroupIllustration(IllustrationType? illustrationType)
        {
            // The comparison is lifted over the nullable, so a null type compares unequal and
            // returns false.
            return illustrationType == IllustrationType.Group2007;
        }

        private static ContextData GetAlternativeTextBoxTextContextInformationDescription(string illustrationName)
        {
            return new ContextData(ContextInformationResources.AlternativeTextContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeTextBoxTextContextInformationDescription, illustrationName), Color.Silver);
        }

        private static ContextData GetAlternativeGroupTextContextInformationDescription(string illustrationName)
        {
            return new ContextData(ContextInformationResources.AlternativeTextContextInformationName, ContextInformationResources.AlternativeTextContextInformationCode, ContextInformationHelper.FormatDescription(ContextInformationResources.AlternativeGroupTextContextInformationDescription, illustrationName), Color.Silver);
        }

        /// <summary>
        /// True only for the two diagram-point kinds. DiagramTitle and DiagramDescription return
        /// false.
        /// </summary>
        public static bool IsDiagramPointType(this IllustrationPropertyType illustrationPropertyType)
        {
            return illustrationPropertyType == IllustrationPropertyType.DiagramPointTitle
                || illustrationPropertyType == IllustrationPropertyType.DiagramPointDescription;
        }

        /// <summary>
        /// Compares the string with the enum member names produced by ToString, so the match is
        /// exact and case-sensitive. "DiagramPointTitle" gives true, "diagramPointTitle" gives
        /// false, and null gives false because string equality with null is false.
        /// </summary>
        public static bool IsDiagramPoint(this string illustrationPropertyValue)
        {
            return illustrationPropertyValue == IllustrationPropertyType.DiagramPointTitle.ToString()
                || illustrationPropertyValue == IllustrationPropertyType.DiagramPointDescription.ToString();
        }
    }
}
