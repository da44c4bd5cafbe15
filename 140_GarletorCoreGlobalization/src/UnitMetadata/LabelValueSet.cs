using System.Collections.Generic;

namespace Garletor.Core.Globalization.UnitMetadata
{
	/// <summary>
	/// Labels that write a unit in one language, e.g. "kilometres". With a NumberGrammarRangeSetID the labels
	/// apply only to numbers in that range set of the language's number metadata; without one, to any number.
	/// The preferred set gives the label used to write the unit.
	/// </summary>
	public class LabelValueSet
	{
		public List<string> Labels { get; set; }

		public string NumberGrammarRangeSetID { get; set; }

		public bool Preferred { get; set; }
	}
}
