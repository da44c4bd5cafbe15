/*
 * Keeps two lists for document-property parsing: paragraph units paired with the identifier of the
 * property they came from, and paragraph units for core properties, searched by the core property
 * name stored in their default context metadata. Nothing in this class adds to the core list; it
 * is filled through the CorePropertyParagraphUnits getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties
{
    internal class DocxDocumentPropertiesParserContext : IDocumentPropertiesParserContext
    {
        private readonly List<Tuple<IParagraphUnit, string>> _paragraphUnitsInformation;
        private readonly List<IParagraphUnit> _corePropertyParagraphUnits;
        
        public virtual List<Tuple<IParagraphUnit, string>> ParagraphUnitsInformation
        {
            get { return _paragraphUnitsInformation; }
        }

        public List<IParagraphUnit> CorePropertyParagraphUnits
        {
            get { return _corePropertyParagraphUnits; }
        }

        public DocxDocumentPropertiesParserContext()
        {
            _paragraphUnitsInformation = new List<Tuple<IParagraphUnit, string>>();
            _corePropertyParagraphUnits = new List<IParagraphUnit>();
        }

        /// <summary>
        /// Empties only the identifier pairs; core property paragraph units are kept across calls.
        /// </summary>
        public void Initialize()
        {
            _paragraphUnitsInformation.Clear();
        }

        public virtual void AddParagraphUnitInformation(IParagraphUnit paragraphUnit, string documentPropertyIdentifier)
        {
            _paragraphUnitsInformation.Add(new Tuple<IParagraphUnit, string>(paragraphUnit, documentPropertyIdentifier));
        }

        /// <summary>
        /// Takes the last match, so when two units carry the same CorePropertyType the later one's
        /// id wins; with no match, including an empty list, returns an empty string rather than
        /// null.
        /// </summary>
        public virtual string GetCoreParagraphUnitIdBy(string corePropertyName)
        {
            var coreParagraphUnit = _corePropertyParagraphUnits.LastOrDefault(c => GetCorePropertyNameFromMetadata(c) == corePropertyName);
            if (coreParagraphUnit == null)
            {
                return string.Empty;
            }

            return coreParagraphUnit.Properties.ParagraphUnitId.Id;
        }

        private static string GetCorePropertyNameFromMetadata(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.GetDefaultContextMetadata("CorePropertyType");
        }
    }
}
