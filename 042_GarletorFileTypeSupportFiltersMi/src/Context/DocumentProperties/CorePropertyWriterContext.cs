/*
 * Gathers paragraph units produced for core document properties during writing, and remembers
 * which core property names were already extracted so callers can check a name before handling it
 * again.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.DocumentProperties
{
    internal class CorePropertyWriterContext
    {
        /// <summary>
        /// A set, so recording one name twice keeps a single entry; the default string comparer
        /// makes lookups case-sensitive.
        /// </summary>
        private readonly HashSet<string> _extractedProperties;

        private readonly List<IParagraphUnit> _paragraphUnits;

        public CorePropertyWriterContext()
        {
            _extractedProperties = new HashSet<string>();
            _paragraphUnits = new List<IParagraphUnit>();
        }

        public virtual void AddParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _paragraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Returns the live list, not a copy, so the caller's changes show up here.
        /// </summary>
        public virtual List<IParagraphUnit> GetParagraphUnits()
        {
            return _paragraphUnits;
        }

        public virtual void RecordExtractedProperty(string corePropertyName)
        {
            _extractedProperties.Add(corePropertyName);
        }

        public virtual bool IsPropertyExtracted(string corePropertyName)
        {
            return _extractedProperties.Contains(corePropertyName);
        }
    }
}
