/*
 * Supplies the writer's text for each part of a merged PO entry. Most source lines are passed
 * through with LineBreak appended, msgstr and plural msgstr lines are regenerated from the target
 * text, and the fuzzy flag line is rewritten or dropped. Initialization and ending add nothing.
 */
using System.Text;

namespace Garletor.FileTypeSupport.Filters.PO.Writer
{
    internal class WriterContainerPropertiesFieldMerger : AbstractContainerPropertiesFieldMerger
    {
        protected override string HandleFieldInitialization()
        {
            return string.Empty;
        }

        protected override string HandleMsgstr()
        {
            var builder = new StringBuilder();
            // A non-empty target starts on the msgstr line when it is single-line, or after an
            // empty msgstr "" line when it is multi-line; an empty target yields just msgstr ""
            // and a line break.
            if (FieldTarget != string.Empty)
            {
                if (IsSingleLine)
                {
                    builder.Append("msgstr ");
                }
                else
                {
                    builder.Append("msgstr \"\"" + LineBreak);
                }
                builder.Append("\"" + ProcessSoftLineBreaks(FieldTarget));
            }
            else
            {
                builder.Append("msgstr \"\"" + LineBreak);
            }

            return builder.ToString();
        }

        protected override string HandleMsgidPlural(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleMsgid(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleMsgctxt(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleTargetPlurals()
        {
            var plurals = new StringBuilder();
            // Entries are numbered from zero, e.g. targets "a" and "b" give msgstr[0] "a" and
            // msgstr[1] "b", each on its own line.
            for (var i = 0; i < FieldTargetPlural.Count; ++i)
            {
                plurals.Append("msgstr[" + i.ToString() + "] \"" + FieldTargetPlural[i] + "\"" + LineBreak);
            }

            return plurals.ToString();
        }

        protected override bool IsFuzzyLine(string line)
        {
            // True only for a line containing "fuzzy" when the entry is no longer fuzzy.
            return line.Contains("fuzzy") && !IsFuzzy;
        }

        protected override string HandleFuzzySegment(string line, string fuzzyFlag)
        {
            // An empty flag removes the line entirely.
            if (string.IsNullOrEmpty(fuzzyFlag))
            {
                return string.Empty;
            }

            return "#, " + fuzzyFlag + LineBreak;
        }

        protected override string HandleOtherTypesOfLines(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleBackslashDefaultStage(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleBackslash(string line)
        {
            return line + LineBreak;
        }

        protected override string HandleFieldEnding()
        {
            return string.Empty;
        }
    }
}
