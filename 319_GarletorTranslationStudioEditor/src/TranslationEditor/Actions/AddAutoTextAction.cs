/*
 * Adds the trimmed text selected in the target pane to the auto-text entries of the document's
 * target language. Execute reads the selection and language, and AddEntry rewrites the entries
 * string that is assigned back to the preference.
 */
using System;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Common.Editing;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
    /// <summary>
    /// Adds the text selected in the active target segment to the auto-text entries of the document's target
    /// language, which auto-suggest then offers as the user types.
    /// </summary>
    class AddAutoTextAction : AbstractSelectionDependentAction
    {
        private readonly IIntellisensePreferenceAutoText _autoTextPreference;

        public AddAutoTextAction(IEditorService editorService, IIntellisensePreferenceAutoText autoTextPreference) :
            base("AddAutoTextAction", StringResources.AddAutoTextAction, editorService)
        {
            _autoTextPreference = autoTextPreference;
        }

        public override void Execute()
        {
            var view = ActiveDocument?.ActiveView as SideBySideDocumentEditingView;
            var language = ActiveDocument?.Descriptor?.TargetLanguage?.IsoAbbreviation;
            var selection = view?.TargetEditControl?.Selection;
            if (language == null || selection == null || selection.IsEmpty)
            {
                return;
            }
            selection.Normalize();
            var text = FilterFrameworkUtilities.GetTextFromRange(new ContentRange(selection.From, selection.Upto)).Trim();
            // A selection of only whitespace trims to nothing and adds no entry.
            if (text.Length > 0)
            {
                _autoTextPreference.AutoTextEntries = AddEntry(_autoTextPreference.AutoTextEntries, language, text);
            }
        }

        protected override bool IsActionEnabled()
        {
            var selection = (ActiveDocument?.ActiveView as SideBySideDocumentEditingView)?.TargetEditControl?.Selection;
            return selection != null && selection.IsValid && !selection.IsEmpty && base.IsActionEnabled();
        }

        /// <summary>
        /// The entries with the text added to the language's list (kept sorted, each text once): a language's list is
        /// an empty line, the language's line, then a line a text.
        /// </summary>
        internal static string AddEntry(string entries, string language, string text)
        {
            var lines = (entries ?? string.Empty).Split('\n').ToList();
            var header = -1;
            // A header is a line equal to the language, ignoring case, that follows an empty line.
            // The bound keeps lines[i + 1] in range, and if several lines match, the last one
            // wins.
            for (var i = 0; i + 1 < lines.Count; i++)
            {
                if (lines[i].Length == 0 && string.Equals(lines[i + 1], language, StringComparison.InvariantCultureIgnoreCase))
                {
                    header = i + 1;
                }
            }
            if (header < 0)
            {
                // For null entries, language "de" and text "Haus", the result is "\nde\nHaus",
                // whose leading empty line lets the next call find the header.
                return (entries ?? string.Empty) + "\n" + language + "\n" + text;
            }
            // The language's texts run from the line after the header up to the next empty line or
            // the end.
            var end = header + 1;
            while (end < lines.Count && lines[end].Length > 0)
            {
                end++;
            }
            var items = lines.Skip(header + 1).Take(end - header - 1).ToList();
            // Unlike the header match, this check is exact and case-sensitive; an existing text
            // returns the entries unchanged.
            if (items.Contains(text))
            {
                return entries;
            }
            items.Add(text);
            // For example, "Auto", "Zug" plus "Haus" becomes "Auto", "Haus", "Zug". The sorted
            // block then replaces the old one in place, leaving other languages' lines where they
            // were.
            items.Sort(StringComparer.CurrentCulture);
            lines.RemoveRange(header + 1, end - header - 1);
            lines.InsertRange(header + 1, items);
            return string.Join("\n", lines);
        }
    }
}
