/*
 * Holds the paths of the three property files and an ordered list pairing each paragraph unit with
 * its property identifier. AddParagraphUnitInformation appends pairs in call order and Initialize
 * empties the list. The backing list instance is never replaced, so a reference obtained from
 * ParagraphUnitsInformation sees later additions and clears.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.DocumentProperties
{
    internal class XlsxDocumentPropertiesParserContext : IDocumentPropertiesParserContext
    {
        private readonly List<Tuple<IParagraphUnit, string>> _paragraphUnitsInformation;

        public string CorePropertiesFilePath { get; set; }
        
        public string ExtendedPropertiesFilePath { get; set; }
        
        public string CustomPropertiesFilePath { get; set; }

        public XlsxDocumentPropertiesParserContext()
        {
            _paragraphUnitsInformation = new List<Tuple<IParagraphUnit, string>>();
        }

        public virtual List<Tuple<IParagraphUnit, string>> ParagraphUnitsInformation => _paragraphUnitsInformation;

        /// <summary>
        /// No check for null or duplicates; each call adds one more pair, which is output in this
        /// order.
        /// </summary>
        public void AddParagraphUnitInformation(IParagraphUnit paragraphUnit, string documentPropertyIdentifier)
        {
            _paragraphUnitsInformation.Add(new Tuple<IParagraphUnit, string>(paragraphUnit, documentPropertyIdentifier));
        }

        /// <summary>
        /// Clears only the collected units. The three file paths keep their values.
        /// </summary>
        public void Initialize()
        {
            _paragraphUnitsInformation.Clear();
        }
    }
}
