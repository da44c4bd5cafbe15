/*
 * Collects paragraph units for three kinds of document property (core, extended and custom), each
 * in its own list, together with the relative path of each property part. Writers ask whether a
 * kind has any units before writing. They read core and extended units grouped by their
 * "DocumentPropertyName" metadata, and look up a custom unit by its "CustomPropertyId" metadata.
 * Units are only ever added, never removed, so order of addition is kept throughout.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.DocumentProperties;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.DocumentProperties
{
	internal class DocumentPropertiesWriterContext
	{
		private readonly List<IParagraphUnit> _corePropertiesParagraphUnits;
		private readonly List<IParagraphUnit> _extendedPropertiesParagraphUnits;
		private readonly List<IParagraphUnit> _customPropertiesParagraphUnits;

		public DocumentPropertiesWriterContext()
		{
			_corePropertiesParagraphUnits = new List<IParagraphUnit>();
			_extendedPropertiesParagraphUnits = new List<IParagraphUnit>();
			_customPropertiesParagraphUnits = new List<IParagraphUnit>();
		}

		public string CorePropertiesRelativeFilePath { get; set; }
		public string ExtendedPropertiesRelativeFilePath { get; set; }
		public string CustomPropertiesRelativeFilePath { get; set; }

		/// <summary>
		/// GroupBy is deferred, so the grouping is rebuilt on each enumeration and reflects units
		/// added up to then; two "Title" units and one "Subject" unit give two groups, with the
		/// "Title" group holding its two units in the order they were added.
		/// </summary>
		public IEnumerable<IGrouping<string, IParagraphUnit>> ParagraphUnitsGroupedByCorePropertyName => _corePropertiesParagraphUnits.GroupBy(GetPropertyName);

		public IEnumerable<IGrouping<string, IParagraphUnit>> ParagraphUnitsGroupedByExtendedPropertyName =>
			_extendedPropertiesParagraphUnits.GroupBy(GetPropertyName);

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
		/// Returns the first unit in order of addition whose id matches by ordinal string equality;
		/// later units with the same id are never returned, and null comes back when none match.
		/// </summary>
		public IParagraphUnit GetParagraphUnitForCustomPropertyWithId(string propertyId)
		{
			return _customPropertiesParagraphUnits.FirstOrDefault(pu => pu.GetDefaultContextMetadata("CustomPropertyId") == propertyId);
		}
	}
}
