/*
 * Converts the fourteen MIF FWeight names to and from an enum and reduces a weight to the
 * framework's bold flag. Parse and GetStringValue share the private constants, so a name that is
 * read in is written back with the same spelling, including both capitalisations of Semibold.
 * CreateFormattingItem and ShouldTagAttributeBeOn split the weights the same way: the eight names
 * Medium, Bold, Bolded, Demibold, Semibold, SemiBold, Extrabold and Heavy count as bold, and the
 * six others do not. WriteEntity writes the name quoted through EntityWriter.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;
using Garletor.FileTypeSupport.Framework.Formatting;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font
{
    /// <summary>
    /// Semibold and SemiBold are separate members, so either spelling parses and is written back
    /// unchanged.
    /// </summary>
    internal enum FWeight
    {
        Regular,
        Light,
        Semilight,
        Extralight,
        Thin,
        Book,
        Bold,
        Medium,
        Bolded,
        Demibold,
        Extrabold,
        Heavy,
        Semibold,
        SemiBold
    }

    internal static class FWeightMethods
    {
        private const string Regular = "Regular";
        private const string Light = "Light";
        private const string Semilight = "Semilight";
        private const string Extralight = "Extralight";
        private const string Thin = "Thin";
        private const string Book = "Book";
        private const string Bold = "Bold";
        private const string Medium = "Medium";
        private const string Bolded = "Bolded";
        private const string Demibold = "Demibold";
        private const string Extrabold = "Extrabold";
        private const string Heavy = "Heavy";
        private const string Semibold = "Semibold";
        private const string SemiBold = "SemiBold";

        /// <summary>
        /// Case-sensitive, so "Semibold" and "SemiBold" give different members, while "SEMIBOLD" or
        /// null give null.
        /// </summary>
        internal static FWeight? Parse(string value)
        {
            switch (value)
            {
                case Regular:
                    return FWeight.Regular;
                case Light:
                    return FWeight.Light;
                case Semilight:
                    return FWeight.Semilight;
                case Extralight:
                    return FWeight.Extralight;
                case Thin:
                    return FWeight.Thin;
                case Book:
                    return FWeight.Book;
                case Bold:
                    return FWeight.Bold;
                case Medium:
                    return FWeight.Medium;
                case Bolded:
                    return FWeight.Bolded;
                case Demibold:
                    return FWeight.Demibold;
                case Extrabold:
                    return FWeight.Extrabold;
                case Heavy:
                    return FWeight.Heavy;
                case Semibold:
                    return FWeight.Semibold;
                case SemiBold:
                    return FWeight.SemiBold;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Book and Light, for instance, give bold off, while Medium gives bold on; the eight bold
        /// cases here must match those in ShouldTagAttributeBeOn.
        /// </summary>
        internal static IFormattingItem CreateFormattingItem(this FWeight fWeight, GarletorFrameworkService frameworkService)
        {
            switch (fWeight)
            {
                case FWeight.Medium:
                case FWeight.Bolded:
                case FWeight.Demibold:
                case FWeight.Extrabold:
                case FWeight.Heavy:
                case FWeight.Semibold:
                case FWeight.SemiBold:
                case FWeight.Bold:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Bold.Name, bool.TrueString);
                default:
                    return frameworkService.CreateFormattingItem(Garletor.FileTypeSupport.Framework.Formatting.Bold.Name, bool.FalseString);
            }
        }

        /// <summary>
        /// Same eight weights as CreateFormattingItem, returned as a flag rather than as a
        /// formatting item.
        /// </summary>
        internal static bool ShouldTagAttributeBeOn(this FWeight fWeight)
        {
            switch (fWeight)
            {
                case FWeight.Medium:
                case FWeight.Bolded:
                case FWeight.Demibold:
                case FWeight.Extrabold:
                case FWeight.Heavy:
                case FWeight.Semibold:
                case FWeight.SemiBold:
                case FWeight.Bold:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes quoted under the FWeight tag, e.g. FWeight.Demibold writes "Demibold"; a value
        /// outside the enum writes nothing.
        /// </summary>
        internal static void WriteEntity(this FWeight fWeight, EntityWriter writer)
        {
            string writeValue = GetStringValue(fWeight);

            if (writeValue != null)
            {
                writer.WriteQuotedLeafTagFollowedByNewLine("FWeight", writeValue);
            }
        }

        /// <summary>
        /// Inverse of Parse; every declared member has a case, so null comes only from an
        /// out-of-range cast.
        /// </summary>
        private static string GetStringValue(FWeight fWeight)
        {
            switch (fWeight)
            {
                case FWeight.Regular:
                    return Regular;
                case FWeight.Light:
                    return Light;
                case FWeight.Semilight:
                    return Semilight;
                case FWeight.Extralight:
                    return Extralight;
                case FWeight.Thin:
                    return Thin;
                case FWeight.Book:
                    return Book;
                case FWeight.Bold:
                    return Bold;
                case FWeight.Medium:
                    return Medium;
                case FWeight.Bolded:
                    return Bolded;
                case FWeight.Demibold:
                    return Demibold;
                case FWeight.Extrabold:
                    return Extrabold;
                case FWeight.Heavy:
                    return Heavy;
                case FWeight.Semibold:
                    return Semibold;
                case FWeight.SemiBold:
                    return SemiBold;
                default:
                    return null;
            }
        }
    }
}
