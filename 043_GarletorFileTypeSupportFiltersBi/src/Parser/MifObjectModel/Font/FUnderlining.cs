/*
 * Converts the four MIF FUnderlining names to and from an enum and reduces them to the framework's
 * underline flag. Parse reads the name, and CreateFormattingItem turns any underline style into
 * Underline on and FNoUnderlining into off. WriteEntity writes the exact name back unquoted, so
 * the style survives writing even though the formatting item keeps only on or off.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
    internal enum FUnderlining
    {
        FNoUnderlining,
        FSingle,
        FDouble,
        FNumeric
    }

    internal static class FUnderliningMethods
    {
        private const string FNoUnderlining = "FNoUnderlining";
        private const string FSingle = "FSingle";
        private const string FDouble = "FDouble";
        private const string FNumeric = "FNumeric";

        /// <summary>
        /// Exact, case-sensitive match; unknown or null text returns null.
        /// </summary>
        internal static FUnderlining? Parse(string value)
        {
            switch (value)
            {
                case FNoUnderlining:
                    return FUnderlining.FNoUnderlining;
                case FSingle:
                    return FUnderlining.FSingle;
                case FDouble:
                    return FUnderlining.FDouble;
                case FNumeric:
                    return FUnderlining.FNumeric;
                default:
                    return null;
            }
        }

        /// <summary>
        /// FSingle, FDouble and FNumeric all give bool.TrueString, so the framework item cannot
        /// tell them apart; WriteEntity relies on the enum value itself to restore the style.
        /// </summary>
        internal static IFormattingItem CreateFormattingItem(this FUnderlining fUnderlining, GarletorFrameworkService frameworkService)
        {
            switch (fUnderlining)
            {
                case FUnderlining.FSingle:
                case FUnderlining.FDouble:
                case FUnderlining.FNumeric:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Underline.Name, bool.TrueString);
                default:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Underline.Name, bool.FalseString);
            }
        }

        /// <summary>
        /// Writes unquoted; a value outside the enum makes GetStringValue return null, and then
        /// nothing is written.
        /// </summary>
        internal static void WriteEntity(this FUnderlining fUnderlining, EntityWriter writer)
        {
            string writeValue = GetStringValue(fUnderlining);

            if (writeValue != null)
            {
                writer.WriteLeafTagFollowedByNewLine("FUnderlining", writeValue);
            }
        }

        private static string GetStringValue(FUnderlining fUnderlining)
        {
            switch (fUnderlining)
            {
                case FUnderlining.FSingle:
                    return FSingle;
                case FUnderlining.FDouble:
                    return FDouble;
                case FUnderlining.FNumeric:
                    return FNumeric;
                case FUnderlining.FNoUnderlining:
                    return FNoUnderlining;
                default:
                    return null;
            }
        }
    }
}
