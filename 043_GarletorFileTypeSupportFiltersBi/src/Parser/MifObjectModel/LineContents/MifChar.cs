/*
 * Represents one MIF named character, such as Tab or EmDash, by its name string and converts
 * between those names and Unicode characters. TryConvertCharacter turns a Unicode character into a
 * MifChar when a name exists for it, ToCharacter does the reverse, and WriteLine writes the name
 * under the Char tag through EntityWriter. Both directions use the names in CharValues, so a name
 * added there must be added to both switches to convert both ways.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Writer;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.LineContents
{
    internal class MifChar : ITextLineContent, IMessage, IParaLineContent
    {
        public string Value { get; }

        public MifChar(string value)
        {
            this.Value = value;
        }

        /// <summary>
        /// Returns '\0' for any name without a mapping, including HardReturn and any name outside
        /// CharValues, so '\0' signals that the name has no character here.
        /// </summary>
        public char ToCharacter()
        {
            switch (Value)
            {
                case CharValues.Tab:
                    return '\t';
                case CharValues.HardSpace:
                    return '\u00A0';
                case CharValues.HardHyphen:
                    return '‑';
                case CharValues.DiscHyphen:
                    return '\u00AD';
                case CharValues.NoHyphen:
                    return '₋';
                case CharValues.Cent:
                    return '¢';
                case CharValues.Pound:
                    return '£';
                case CharValues.Yen:
                    return '¥';
                case CharValues.EnDash:
                    return '–';
                case CharValues.EmDash:
                    return '—';
                case CharValues.Dagger:
                    return '†';
                case CharValues.DoubleDagger:
                    return '‡';
                case CharValues.Bullet:
                    return '•';
                case CharValues.NumberSpace:
                    return '\u205F';
                case CharValues.ThinSpace:
                    return '\u2009';
                case CharValues.EnSpace:
                    return '\u2002';
                case CharValues.EmSpace:
                    return '\u2003';
                default:
                    return '\0';
            }
        }

        /// <summary>
        /// Only the listed characters map: e.g. '—' gives a MifChar with value EmDash, while an
        /// ordinary letter returns false with result set to null.
        /// </summary>
        public static bool TryConvertCharacter(char character, out MifChar result)
        {
            switch (character)
            {
                case '\t':
                    result = new MifChar(CharValues.Tab);
                    return true;
                case '\u00A0':
                    result = new MifChar(CharValues.HardSpace);
                    return true;
                case '‑':
                    result = new MifChar(CharValues.HardHyphen);
                    return true;
                case '\u00AD':
                    result = new MifChar(CharValues.DiscHyphen);
                    return true;
                case '₋':
                    result = new MifChar(CharValues.NoHyphen);
                    return true;
                case '¢':
                    result = new MifChar(CharValues.Cent);
                    return true;
                case '£':
                    result = new MifChar(CharValues.Pound);
                    return true;
                case '¥':
                    result = new MifChar(CharValues.Yen);
                    return true;
                case '–':
                    result = new MifChar(CharValues.EnDash);
                    return true;
                case '—':
                    result = new MifChar(CharValues.EmDash);
                    return true;
                case '†':
                    result = new MifChar(CharValues.Dagger);
                    return true;
                case '‡':
                    result = new MifChar(CharValues.DoubleDagger);
                    return true;
                case '•':
                    result = new MifChar(CharValues.Bullet);
                    return true;
                // A line feed maps to HardReturn, but ToCharacter has no HardReturn case, so
                // converting back gives '\0' rather than '\n'.
                case '\n':
                    result = new MifChar(CharValues.HardReturn);
                    return true;
                case '\u205F':
                    result = new MifChar(CharValues.NumberSpace);
                    return true;
                case '\u2009':
                    result = new MifChar(CharValues.ThinSpace);
                    return true;
                case '\u2002':
                    result = new MifChar(CharValues.EnSpace);
                    return true;
                case '\u2003':
                    result = new MifChar(CharValues.EmSpace);
                    return true;
                default:
                    result = null;
                    return false;
            }
        }

        /// <summary>
        /// Writes the name unquoted, e.g. a Value of EmDash writes EmDash under the Char tag.
        /// </summary>
        public void WriteLine(EntityWriter entityWriter)
        {
            entityWriter.WriteLeafTagFollowedByNewLine("Char", this.Value);
        }

        /// <summary>
        /// Holds the names that ToCharacter, TryConvertCharacter and WriteLine exchange; the value
        /// of each constant is its name, as spelled in the file.
        /// </summary>
        public static class CharValues
        {
            public const string Tab = "Tab";
            public const string HardSpace = "HardSpace";
            public const string SoftHyphen = "SoftHyphen";
            public const string HardHyphen = "HardHyphen";
            public const string DiscHyphen = "DiscHyphen";
            public const string NoHyphen = "NoHyphen";
            public const string Cent = "Cent";
            public const string Pound = "Pound";
            public const string Yen = "Yen";
            public const string EnDash = "EnDash";
            public const string EmDash = "EmDash";
            public const string Dagger = "Dagger";
            public const string DoubleDagger = "DoubleDagger";
            public const string Bullet = "Bullet";
            public const string HardReturn = "HardReturn";
            public const string NumberSpace = "NumberSpace";
            public const string ThinSpace = "ThinSpace";
            public const string EnSpace = "EnSpace";
            public const string EmSpace = "EmSpace";
        }
    }
}
