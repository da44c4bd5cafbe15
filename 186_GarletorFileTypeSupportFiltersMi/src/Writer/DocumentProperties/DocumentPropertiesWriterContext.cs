/*
 * Collects translated paragraph units for the core, extended and custom document properties in
 * three separate lists, along with the relative paths of each property part. Writers read the core
 * and extended units grouped by the "DocumentPropertyName" metadata value. They can look up a
 * custom unit by its "CustomPropertyId" metadata value.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.DocumentProperties
{
    internal class DocumentPropertiesWriterContext
    {
        private readonly List<IParagraphUnit> _corePropertiesParagraphUnits;
        private readonly List<IParagraphUnit> _customPropertiesParagraphUnits;
        private readonly List<IParagraphUnit> _extendedPropertiesParagraphUnits;

        /// <summary>
        /// These paths start out null until they are assigned. Writers that read them skip a part
        /// when its path is null or empty.
        /// </summary>
        public string CorePropertiesRelativeFilePath { get; set; }

        public string ExtendedPropertiesRelativeFilePath { get; set; }

        public string CustomPropertiesRelativeFilePath { get; set; }

        /// <summary>
        /// GroupBy is deferred, so every read regroups the current list. Groups follow the order in
        /// which each name first appears; for example, units named "title", "subject", "title" give
        /// a "title" group with two units, then a "subject" group with one.
        /// </summary>
        public IEnumerable<IGrouping<string, IParagraphUnit>> ParagraphUnitsGroupedByCorePropertyName
        {
            get { return _corePropertiesParagraphUnits.GroupBy(GetPropertyName); }
        }

        public IEnumerable<IGrouping<string, IParagraphUnit>> ParagraphUnitsGroupedByExtendedPropertyName
        {
            get { return _extendedPropertiesParagraphUnits.GroupBy(GetPropertyName); }
        }

        /// <summary>
        /// The live list is returned as IEnumerable, so units added later show up to anyone who
        /// enumerates it afterwards.
        /// </summary>
        public IEnumerable<IParagraphUnit> CustomPropertiesParagraphUnits
        {
            get { return _customPropertiesParagraphUnits; }
        }


        public DocumentPropertiesWriterContext()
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
        /// A unit whose metadata value is missing is grouped under whatever value the metadata
        /// lookup returns for it.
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

        /// <summary>
        /// This returns the first unit whose id matches, in the order units were added. It returns
        /// null when there is no match or when no custom units exist.
        /// </summary>
        public IParagraphUnit GetParagraphUnitForCustomPropertyWithId(string propertyId)
        {
            return _customPropertiesParagraphUnits.FirstOrDefault(pu => pu.GetDefaultContextMetadata("CustomPropertyId") == propertyId);
        }
    }
}
