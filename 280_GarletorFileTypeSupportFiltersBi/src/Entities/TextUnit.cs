using System.Collections.Generic;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Garletor.FileTypeSupport.Filters.BilingualWorkbench.Entities
{
    /// <summary>
    /// A piece of text as Word holds it in a run: text elements, with a tab or a line break element for each tab and
    /// line break character.
    /// </summary>
    public class TextUnit
    {
        public TextUnit(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; }

        /// <summary>
        /// The run content of the text; <typeparamref name="T"/> is the text element (text, deleted text).
        /// </summary>
        public IEnumerable<OpenXmlElement> ToOpenXmlElements<T>() where T : TextType, new()
        {
            var elements = new List<OpenXmlElement>();
            var pending = new StringBuilder();
            foreach (var character in Text)
            {
                if (character != '\t' && character != '\n')
                {
                    pending.Append(character);
                    continue;
                }
                AddText<T>(elements, pending);
                elements.Add(character == '\t' ? new TabChar() : new Break());
            }
            AddText<T>(elements, pending);
            return elements;
        }

        private static void AddText<T>(List<OpenXmlElement> elements, StringBuilder pending) where T : TextType, new()
        {
            if (pending.Length == 0)
            {
                return;
            }
            elements.Add(new T { Text = pending.ToString(), Space = SpaceProcessingModeValues.Preserve });
            pending.Clear();
        }
    }
}
