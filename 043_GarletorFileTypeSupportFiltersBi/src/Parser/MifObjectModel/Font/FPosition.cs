/*
 * Converts the three MIF FPosition names to and from an enum and maps each to the framework's
 * TextPosition formatting. Parse reads the name, and CreateFormattingItem turns it into a
 * TextPosition item whose value is the name of a SuperSub member. WriteEntity writes the name back
 * unquoted through EntityWriter, and the private constants keep reading and writing on the same
 * spellings.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
    internal enum FPosition
    {
        FNormal,
        FSuperscript,
        FSubscript
    }

    internal static class FPositionMethods
    {
        private const string FNormal = "FNormal";
        private const string FSuperscript = "FSuperscript";
        private const string FSubscript = "FSubscript";

        /// <summary>
        /// Exact, case-sensitive match; null or unknown text returns null, which leaves the
        /// position unset rather than FNormal.
        /// </summary>
        internal static FPosition? Parse(string value)
        {
            switch (value)
            {
                case FNormal:
                    return FPosition.FNormal;
                case FSuperscript:
                    return FPosition.FSuperscript;
                case FSubscript:
                    return FPosition.FSubscript;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The item value is the enum member's name from ToString, e.g. FSuperscript gives the
        /// string "Superscript".
        /// </summary>
        internal static IFormattingItem CreateFormattingItem(this FPosition fPosition, GarletorFrameworkService frameworkService)
        {
            switch (fPosition)
            {
                case FPosition.FSuperscript:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.TextPosition.Name,
                        (Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Superscript).ToString());
                case FPosition.FSubscript:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.TextPosition.Name,
                        (Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Subscript).ToString());
                // FNormal and any value outside the enum both yield SuperSub.Normal.
                default:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.TextPosition.Name,
                        (Garletor.FileTypeSupport.Framework.Formatting.TextPosition.SuperSub.Normal).ToString());
            }
        }

        /// <summary>
        /// Unlike FAngle and FWeight, the value is written without quotes, e.g. FSubscript writes
        /// the bare word FSubscript under the FPosition tag.
        /// </summary>
        internal static void WriteEntity(this FPosition fPosition, EntityWriter writer)
        {
            string writeValue = GetStringValue(fPosition);

            if (writeValue != null)
            {
                writer.WriteLeafTagFollowedByNewLine("FPosition", writeValue);
            }
        }

        private static string GetStringValue(FPosition fPosition)
        {
            switch (fPosition)
            {
                case FPosition.FNormal:
                    return FNormal;
                case FPosition.FSuperscript:
                    return FSuperscript;
                case FPosition.FSubscript:
                    return FSubscript;
                default:
                    return null;
            }
        }
    }
}
