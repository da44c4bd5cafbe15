/*
 * Holds the result of mapping drawing formatting: a formatting group, attribute strings collected
 * for cf and hyperlink tags, and one optional nfa tag attribute.
 */
using Garletor.FileTypeSupport.Framework.Core.Utilities.Formatting;
using Garletor.FileTypeSupport.Framework.Formatting;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML
{
    internal class DrawingFormattingMappingResult
    {
        private readonly IFormattingGroup _formattingGroup;
        private readonly List<string> _cfTagContentAttributes;
        private readonly List<string> _hyperlinkTagContentAttributes;

        public IFormattingGroup FormattingGroup => _formattingGroup;
        public List<string> CfTagContentAttributes => _cfTagContentAttributes;
        public List<string> HyperlinkTagContentAttributes => _hyperlinkTagContentAttributes;
        public string NfaTagContentAttribute { get; set; }

        /// <summary>
        /// All three collections are created here and have no setters, so callers fill them in
        /// place; NfaTagContentAttribute alone starts as null until assigned.
        /// </summary>
        public DrawingFormattingMappingResult()
        {
            _formattingGroup = new FormattingGroup();
            _cfTagContentAttributes = new List<string>();
            _hyperlinkTagContentAttributes = new List<string>();
        }
    }
}
