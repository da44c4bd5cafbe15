/*
 * Holds the paths of the core, extended and custom property files, together with the paragraph
 * units collected during one parse pass, each paired with the identifier of its property.
 * Initialize clears only the collected units; the file paths stay as they were.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.DocumentProperties
{
    internal class PptxDocumentPropertiesParserContext : IDocumentPropertiesParserContext
    {
        private readonly List<Tuple<IParagraphUnit, string>> _paragraphUnitsInformation;

        public PptxDocumentPropertiesParserContext()
        {
            _paragraphUnitsInformation = new List<Tuple<IParagraphUnit, string>>();
        }

        public string CorePropertiesFilePath { get; set; }

        public string ExtendedPropertiesFilePath { get; set; }

        public string CustomPropertiesFilePath { get; set; }

        /// <summary>
        /// Returns the live list, not a copy, so callers see later additions and clears. The list
        /// keeps insertion order and allows duplicates.
        /// </summary>
        public virtual List<Tuple<IParagraphUnit, string>> ParagraphUnitsInformation => _paragraphUnitsInformation;

        public void AddParagraphUnitInformation(IParagraphUnit paragraphUnit, string documentPropertyIdentifier)
        {
            _paragraphUnitsInformation.Add(new Tuple<IParagraphUnit, string>(paragraphUnit, documentPropertyIdentifier));
        }

        public void Initialize()
        {
            _paragraphUnitsInformation.Clear();
        }
    }
}
