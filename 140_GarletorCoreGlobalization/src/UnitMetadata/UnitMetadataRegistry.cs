using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Globalization.UnitMetadata
{
	/// <summary>
	/// Checks unit definitions and unit metadata against each other and against the number metadata.
	/// </summary>
	internal static class UnitMetadataRegistry
	{
		/// <summary>
		/// Unit keys must be unique; every unit metadata must name a defined unit once per language and have
		/// labels; a label set's number grammar range set must exist in the number metadata of its language
		/// (found up the parent chain); a unit has at most one preferred label set.
		/// </summary>
		internal static void Validate(Func<string, NumberMetadata.NumberMetadata> getNumberMetadata,
			Dictionary<string, UnitMetadataSet> unitMetadataSets, UnitDefinition.UnitDefinitionSet unitDefinitionSet)
		{
			if (unitDefinitionSet?.UnitDefinitions == null)
				throw new UnitMetadataRegistryException("No unit definitions");
			var keys = new HashSet<string>();
			foreach (var definition in unitDefinitionSet.UnitDefinitions)
			{
				if (string.IsNullOrEmpty(definition.Key))
					throw new UnitMetadataRegistryException("UnitDefinition without Key");
				if (!keys.Add(definition.Key))
					throw new UnitMetadataRegistryException("Duplicate UnitDefinition " + definition.Key);
			}

			foreach (var set in unitMetadataSets.Values)
			{
				var seen = new HashSet<string>();
				foreach (var unit in set.UnitMetadataList ?? new List<UnitMetadata>())
				{
					if (unit.UnitKey == null || !keys.Contains(unit.UnitKey))
						throw new UnitMetadataRegistryException("UnitMetadata for undefined unit " + unit.UnitKey + " in " + set.LanguageCode);
					if (!seen.Add(unit.UnitKey))
						throw new UnitMetadataRegistryException("Duplicate UnitMetadata " + unit.UnitKey + " in " + set.LanguageCode);
					if (unit.LabelValueSets == null || unit.LabelValueSets.Count == 0
						|| unit.LabelValueSets.Any(x => x.Labels == null || x.Labels.Count == 0))
						throw new UnitMetadataRegistryException("UnitMetadata " + unit.UnitKey + " without labels in " + set.LanguageCode);
					if (unit.LabelValueSets.Count(x => x.Preferred) > 1)
						throw new UnitMetadataRegistryException("UnitMetadata " + unit.UnitKey + " has more than one preferred label set in " + set.LanguageCode);
					foreach (var labels in unit.LabelValueSets.Where(x => x.NumberGrammarRangeSetID != null))
					{
						var numberMetadata = getNumberMetadata(set.LanguageCode);
						if (numberMetadata?.GetNumberGrammarRangeSet(labels.NumberGrammarRangeSetID) == null)
							throw new UnitMetadataRegistryException("UnitMetadata " + unit.UnitKey + " in " + set.LanguageCode
								+ " names unknown NumberGrammarRangeSet " + labels.NumberGrammarRangeSetID);
					}
				}
			}
		}
	}
}
