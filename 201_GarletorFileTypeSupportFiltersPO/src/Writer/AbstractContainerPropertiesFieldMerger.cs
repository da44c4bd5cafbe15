using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.PO.Writer
{
    /// <summary>
    /// Abstract class used for creating concrete containers.
    /// </summary>
    /// <example>
    /// To create a specific container, the following members need to be implemented:
    /// string HandleFieldInitialization();
    /// string HandleOtherTypesOfLines(string line);
    /// string HandleTargetPlurals();
    /// string HandleFuzzySegment(string line, string fuzzyFlag);
    /// string HandleMsgctxt(string line);
    /// string HandleMsgstr();
    /// string HandleMsgid(string line);
    /// string HandleMsgidPlural(string line);
    /// bool IsFuzzyLine(string line);
    /// string HandleBackslashDefaultStage(string line);
    /// string HandleBackslash(string line);
    /// string HandleFieldEnding();
    /// </example>
    internal abstract class AbstractContainerPropertiesFieldMerger
    {
        public string LineBreak { get; set; }

        public string RawContent { get; set; }

        public string FieldTarget { get; set; }

        public bool IsFuzzy { get; set; }

        public List<string> FieldTargetPlural { get; set; }
        protected bool IsSingleLine { get; private set; }

        /// <summary>
        /// The method is used in constructing the container fields.
        /// </summary>
        /// <returns>String representation of an abstract class based on input received.</returns>
        /// <example>Depends on the derived implementation</example>
        public string MergeField()
        {
            var stage = ProcessingStage.Source;
            IsSingleLine = true;
            var s = new StringBuilder();

            s.Append(HandleFieldInitialization());

            // LineBreak must match the file's line break or the content stays one line. Blank
            // lines are removed here, so the handlers never see them.
            var contentLines = RawContent.Split(new[] {LineBreak}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in contentLines)
            {
                if (line.StartsWith("msgstr ", StringComparison.Ordinal)) 
                {
                    stage = ProcessingStage.Target;
                    s.Append(HandleMsgstr());

                }
                else if (line.StartsWith("msgid_plural ", StringComparison.Ordinal))
                {
                    stage = ProcessingStage.SourcePlurals;
                    s.Append(HandleMsgidPlural(line));
                }
                else if (line.StartsWith("msgid ", StringComparison.Ordinal))
                {
                    stage = ProcessingStage.Source;
                    s.Append(HandleMsgid(line));
                }
                else if (line.StartsWith("msgctxt ", StringComparison.Ordinal))
                {
                    stage = ProcessingStage.Context;
                    s.Append(HandleMsgctxt(line));
                }
                else if (line.StartsWith("msgstr[", StringComparison.Ordinal))
                {
                    // Only the first msgstr[n] line emits the target plurals; the later msgstr[n]
                    // lines of the same entry add nothing.
                    if (stage != ProcessingStage.TargetPlurals) 
                    {
                        s.Append(HandleTargetPlurals());
                        stage = ProcessingStage.TargetPlurals;
                    }

                }
                else if (line.StartsWith("#, ", StringComparison.Ordinal) && IsFuzzyLine(line)) 
                {
                        // Strips the fuzzy flag and keeps the others, e.g. "#, fuzzy, c-format"
                        // becomes " fuzzy, c-format" after Substring(2) and then "c-format".
                        var temp = Regex.Replace(line.Substring(2), @",?(\s+)?fuzzy(\s+)?,?", "").Trim();
                        s.Append(HandleFuzzySegment(line, temp));
                }
                else if (line.StartsWith("\"", StringComparison.Ordinal)) //attaching strings in more than 1 line
                {
                    // Quoted continuation lines of msgstr are dropped because the target was
                    // already written by HandleMsgstr or HandleTargetPlurals. Only source
                    // continuations clear IsSingleLine.
                    switch (stage)
                    {
                        case ProcessingStage.Target:
                        case ProcessingStage.TargetPlurals:
                            break;
                        case ProcessingStage.Source:
                            IsSingleLine = false;
                            s.Append(HandleBackslash(line));
                            break;
                        default:
                            s.Append(HandleBackslashDefaultStage(line));
                            break;
                    }
                }
                else //other types of untranslatable lines
                {
                    s.Append(HandleOtherTypesOfLines(line));
                }
            }
            s.Append(HandleFieldEnding());
            return s.ToString();
        }

        protected abstract string HandleFieldInitialization();

        protected abstract string HandleOtherTypesOfLines(string line);

        protected abstract string HandleTargetPlurals();

        protected abstract string HandleFuzzySegment(string line, string fuzzyFlag);

        protected abstract string HandleMsgctxt(string line);

        protected abstract string HandleMsgid(string line);

        protected abstract string HandleMsgidPlural(string line);

        protected abstract string HandleMsgstr();

        protected abstract bool IsFuzzyLine(string line);

        protected abstract string HandleBackslashDefaultStage(string line);

        protected abstract string HandleBackslash(string line);

        protected abstract string HandleFieldEnding();

        
        /// <summary>
        /// Replace new line characters with proper encoding
        /// </summary>
        /// <param name="fieldTarget">input array to process</param>
        /// <returns> Returns new string to be sent back for processing </returns>
        protected string ProcessSoftLineBreaks(string fieldTarget)
        {
            // The caller has already written the opening quote. Each "\n" ends a quoted line with
            // a literal \n, e.g. "a\nb" gives a\n" LB "b" LB. A value without "\n" is only closed
            // with a quote and LineBreak.
            var matches = Regex.Matches(fieldTarget, "\n");
            if (matches.Count == 0)
            {
                return fieldTarget + "\"" + LineBreak;
            }
            var s = new StringBuilder();

            var index = 0;
            foreach (Match match in matches)
            {
                // The first chunk continues the quote opened by the caller; later chunks need
                // their own.
                if (index != 0) 
                {
                    s.Append("\"");
                }
                s.Append(fieldTarget.Substring(index, match.Index - index) + "\\n\"" + LineBreak);
                index = match.Index + match.Length;
            }
            // A value ending in "\n" stops here, so no empty quoted line is added.
            if (index >= fieldTarget.Length) return s.ToString();

            s.Append("\"");
            s.Append(fieldTarget.Substring(index));
            s.Append("\"" + LineBreak);

            return s.ToString();
        }
    }
}
