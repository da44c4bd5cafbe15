/*
 * Holds mutable state shared while the MIF object model is processed: paragraphs grouped by text
 * rectangle, a pool of footnotes taken by id, hidden conditional paragraphs, element definitions
 * by tag, processed autonumber locations, and a stack of text directions. Footnotes are supplied
 * in bulk with AddFootnotes and then taken one at a time with GetFootnote. Text directions are
 * pushed and popped in nested order, and TextDirection is recomputed after every push and every
 * pop that removes an entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.MifMarkupReader;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.Messages;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing
{
    internal class MifObjectModelProcessingContext
    {
        public class TextFlowPara
        {
            public TextFlow TextFlow
            {
                get; set;
            }

            public Para Para
            {
                get; set;
            }
        }

        /// <summary>
        /// Maps a text rectangle id to its paragraphs in the order AddParagraphForTextRect received
        /// them; as a public field it can also be changed directly by callers.
        /// </summary>
        public Dictionary<string, List<TextFlowPara>> TextFlowParasByRectangleId;
        public Dictionary<string, ConditionalParas> ParasByHiddenConditionalId { get; set; }
        public string TextDirection { get; private set; }
        public bool IsInsideInlineComponent { get; set; }

        private readonly List<string> _textDirections;
        private readonly Dictionary<string, FNote> _footnotesPool;

        public Dictionary<string, ElementDef> ElementDefinitionsByTag { get; set; }
        public HashSet<EntityLocation> AutoNumberFormatsProcessed { get; set; }

        public MifObjectModelProcessingContext()
        {
            TextFlowParasByRectangleId = new Dictionary<string, List<TextFlowPara>>();
            _footnotesPool = new Dictionary<string, FNote>();
            _textDirections = new List<string>();
            ElementDefinitionsByTag = new Dictionary<string, ElementDef>();
            ParasByHiddenConditionalId = new Dictionary<string, ConditionalParas>();
            AutoNumberFormatsProcessed = new HashSet<EntityLocation>();
        }

        /// <summary>
        /// Example: calls with ids r1, r2, r1 leave r1 with two entries in call order and r2 with
        /// one; ids are matched with the dictionary's default, case-sensitive string comparer.
        /// </summary>
        public void AddParagraphForTextRect(string textRectId, TextFlow textFlow, Para para)
        {
            TextFlowPara newFlowPara = new TextFlowPara
            {
                TextFlow = textFlow,
                Para = para
            };
            List<TextFlowPara> textFlowParas;
            if (TextFlowParasByRectangleId.TryGetValue(textRectId, out textFlowParas))
            {
                textFlowParas.Add(newFlowPara);
            }
            else
            {
                TextFlowParasByRectangleId.Add(textRectId, new List<TextFlowPara> { newFlowPara });
            }
        }

        public FNote GetFootnote(string noteId)
        {
            FNote note;
            // Removing on retrieval means each footnote is handed out at most once; a second
            // request for the same id returns null until AddFootnotes supplies it again.
            if (_footnotesPool.TryGetValue(noteId, out note))
            {
                _footnotesPool.Remove(noteId);
                return note;
            }
            return null;
        }

        public void PushTextDirection(string textDir)
        {
            _textDirections.Add(textDir);
            TextDirection = EvaluateTextDirection();
        }

        public void PopTextDirection()
        {
            // Popping an empty stack is ignored and leaves TextDirection unchanged.
            if (!_textDirections.Any()) return;
            _textDirections.RemoveAt(_textDirections.Count - 1);
            TextDirection = EvaluateTextDirection();
        }

        private string EvaluateTextDirection()
        {
            // Starts from the outermost entry and then takes the last entry that is not inherited,
            // so the innermost explicit direction wins. Example: pushing "RTL" and then
            // "Inherited" yields "RTL"; pushing "LTR" next yields "LTR". With only inherited
            // entries the first one is returned, and an empty stack gives null.
            string textDir = _textDirections.FirstOrDefault();
            foreach (string dir in _textDirections)
            {
                if (!IsDirectionInherited(dir))
                {
                    textDir = dir;
                }
            }
            return textDir;
        }

        /// <summary>
        /// Null, empty, or any value starting with "inherit" in any letter case, such as
        /// "Inherited", counts as inherited; lowercasing with the invariant culture keeps the check
        /// independent of the current culture.
        /// </summary>
        public bool IsDirectionInherited(string textDirection)
        {
            // Inherited from parent.
            return string.IsNullOrEmpty(textDirection) || textDirection.ToLower(CultureInfo.InvariantCulture).StartsWith("inherit", StringComparison.Ordinal);
        }

        public void AddFootnotes(IEnumerable<FNote> footnotes)
        {
            foreach (FNote footnote in footnotes)
            {
                // Assigning by index overwrites a pooled footnote with the same Id, so the last
                // one supplied wins instead of a duplicate causing a throw.
                _footnotesPool[footnote.Id] = footnote;
            }
        }
    }
}
