using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Segmentation
{
	/// <summary>
	/// The sentence break rules a memory or a language resource group keeps for a language, in the order they are
	/// applied.
	/// </summary>
	[DataContract(Namespace = "")]
	public class SegmentationRules
	{
		public SegmentationRules()
		{
			Rules = new List<SegmentationRule>();
		}

		[DataMember]
		public List<SegmentationRule> Rules { get; set; }

		/// <summary>Rules of the same content, for an editor or another memory to change.</summary>
		public SegmentationRules Clone()
		{
			return new SegmentationRules { Rules = Rules?.Select(rule => rule.Clone()).ToList() };
		}
	}
}
