using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Globalization.UnitMetadata
{
	/// <summary>
	/// How one language writes one unit: the unit's key (from the unit definitions) and its label sets.
	/// </summary>
	public class UnitMetadata
	{
		public string UnitKey { get; set; }

		public List<LabelValueSet> LabelValueSets { get; set; }

		/// <summary>
		/// The set marked preferred, else the first set.
		/// </summary>
		public LabelValueSet PreferredLabelValueSet =>
			LabelValueSets?.FirstOrDefault(x => x.Preferred) ?? LabelValueSets?.FirstOrDefault();

		/// <summary>
		/// True if any set holds the label; labels compare without regard to case.
		/// </summary>
		public bool HasLabel(string label)
		{
			return LabelValueSets != null && LabelValueSets.Any(x => x.Labels != null
				&& x.Labels.Any(y => string.Equals(y, label, StringComparison.InvariantCultureIgnoreCase)));
		}
	}
}
