/*
 * Collects paragraph units for document properties in three separate lists (core, extended and
 * custom), which callers fill through the Add methods and later read back. Core and extended units
 * are exposed grouped by their DocumentPropertyName metadata, while custom units are exposed as
 * one ungrouped sequence. The Has methods report whether each list received any unit.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
    internal class XlsxDocumentPropertiesWriterContext
    {
        public string CorePropertiesRelativeFilePath { get; set; }
        public string ExtendedPropertiesRelativeFilePath { get; set; }
        public string CustomPropertiesRelativeFilePath { get; set; }

        /// <summary>
        /// GroupBy is deferred and runs again on each enumeration, so units added later appear. For
        /// core units named title, title, subject, it yields a title group of two and then a
        /// subject group, in first-seen order.
        /// </summary>
        public IEnumerable<IGrouping<string, IParagraphUnit>>
            ParagraphUnitsGroupedByCorePropertyName
        {
            get
            {
                return _corePropertiesParagraphUnits.GroupBy(GetPropertyName);
            }
        }

        public IEnumerable<IGrouping<string, IParagraphUnit>>
            ParagraphUnitsGroupedByExtendedPropertyName
        {
            get
            {
                return _extendedPropertiesParagraphUnits.GroupBy(GetPropertyName);
            }
        }

        /// <summary>
        /// Returns the underlying list typed as a sequence, so callers see units added after they
        /// obtained it.
        /// </summary>
        public IEnumerable<IParagraphUnit> CustomPropertiesParagraphUnits
        {
            get
            {
                return _customPropertiesParagraphUnits;
            }
        }
        private readonly List<IParagraphUnit> _corePropertiesParagraphUnits;
        private readonly List<IParagraphUnit> _customPropertiesParagraphUnits;
        private readonly List<IParagraphUnit> _extendedPropertiesParagraphUnits;

        public XlsxDocumentPropertiesWriterContext()
        {
            _corePropertiesParagraphUnits = new List<IParagraphUnit>();
            _extendedPropertiesParagraphUnits = new List<IParagraphUnit>();
            _customPropertiesParagraphUnits = new List<IParagraphUnit>();
        }

        public void AddCorePropertyParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _corePropertiesParagraphUnits.Add(paragraphUnit);
        }

        public void AddExtendedPropertyParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _extendedPropertiesParagraphUnits.Add(paragraphUnit);
        }

        public void AddCustomPropertyParagraphUnit(IParagraphUnit paragraphUnit)
        {
            _customPropertiesParagraphUnits.Add(paragraphUnit);
        }

        /// <summary>
        /// Both grouping properties key on this metadata value.
        /// </summary>
        private static string GetPropertyName(IParagraphUnit paragraphUnit)
        {
            return paragraphUnit.GetDefaultContextMetadata("DocumentPropertyName");
        }

        public bool HasCoreProperties()
        {
            return _corePropertiesParagraphUnits.Any();
        }

        public bool HasExtendedProperties()
        {
            return _extendedPropertiesParagraphUnits.Any();
        }

        public bool HasCustomProperties()
        {
            return _customPropertiesParagraphUnits.Any();
        }
    }
}
