/*
 * Collects the formatting elements that surround a piece of marginal text, in two parallel lists:
 * one is written before the text and one after it. Each Add method appends to both lists, so the
 * start and end sequences stay in step. The Get methods join each element's raw content in
 * insertion order.
 */
using System.Text;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Marginals;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Marginals
{
    internal class MarginalFormattingElementsPair
    {
        private readonly List<IFormattingElement> _startElements;
        private readonly List<IFormattingElement> _endElements;

        public MarginalFormattingElementsPair()
        {
            _startElements = new List<IFormattingElement>();
            _endElements = new List<IFormattingElement>();
        }

        public void AddFontSpecifier(FontSpecifier fontSpecifier)
        {
            _startElements.Add(fontSpecifier);
            // A font specifier is closed by the default specifier, so the end sequence resets the
            // font after the text.
            _endElements.Add(FontSpecifier.Default);
        }

        public void AddFontTypeCode(FontTypeCode fontTypeCode)
        {
            _startElements.Add(fontTypeCode);
            // The same font type code object goes into both lists, so it produces identical raw
            // content at the start and at the end.
            _endElements.Add(fontTypeCode);
        }

        public string GetStartFormattingRawContent()
        {
            var rawContentBuilder = new StringBuilder();

            // An empty list gives an empty string, not null.
            _startElements.ForEach(e => rawContentBuilder.Append(e.GetRawContent()));

            return rawContentBuilder.ToString();
        }

        public string GetEndFormattingRawContent()
        {
            var rawContentBuilder = new StringBuilder();

            _endElements.ForEach(e => rawContentBuilder.Append(e.GetRawContent()));

            return rawContentBuilder.ToString();
        }
    }
}
