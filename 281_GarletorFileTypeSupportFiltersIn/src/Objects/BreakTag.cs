/*
 * Models a paragraph break that is either a numeric delimiter or a literal break string. The
 * parser receives it as a <br/> structure tag carrying the value as metadata, and the writer
 * receives it as text. The two constructors are exclusive, so the value not passed keeps its
 * default (0 or null), and Type decides which one both Output methods use.
 */
using System.Globalization;
using Garletor.FileTypeSupport.Filters.Inx.Formatting;
using Garletor.FileTypeSupport.Filters.Inx.Parser;
using Garletor.FileTypeSupport.Filters.Inx.Writer;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Inx.Objects
{
    // Break tag from the paragraph
    internal class BreakTag : SimpleObject
    {
        int delimiter;
        string breakText;

        public BreakTag(int delimiter)
        {
            this.delimiter = delimiter;
        }

        public BreakTag(string breakText)
        {
            this.breakText = breakText;
        }

        public int Delimiter
        {
            get { return delimiter; }
        }

        /// <summary>
        /// EBreak applies only when breakText is non-empty. An instance built with the int
        /// constructor, or with a null or empty string, is Default and uses delimiter instead.
        /// </summary>
        public BreakType Type
        {
            get
            {
                if (!string.IsNullOrEmpty(breakText))
                {
                    return BreakType.EBreak;
                }

                return BreakType.Default;
            }
        }

        internal override void Output(IInxParser parser)
        {
            IStructureTagProperties sourceBreakTagProps = parser.PropertiesFactory.CreateStructureTagProperties("<br/>");
            if (Type == BreakType.EBreak)
            {
                sourceBreakTagProps.SetMetaData("type", breakText);
            }
            else
            {
                // For example, new BreakTag(5) produces delim="5" here, and the writer emits
                // ParagraphDelim[5].
                sourceBreakTagProps.SetMetaData("delim", delimiter.ToString(CultureInfo.InvariantCulture));
            }

            parser.Output.StructureTag(sourceBreakTagProps);
        }

        public override void Output(IInxWriter writer)
        {
            if (Type == BreakType.EBreak)
            {
                writer.Write(breakText);
            }
            else if (delimiter == 0x200B)
            {
                writer.Write(((char)delimiter).ToString());
            }
            else
            {
                writer.Write(FormattingRoutines.ParagraphDelim[delimiter]);
            }
        }
    }
}
