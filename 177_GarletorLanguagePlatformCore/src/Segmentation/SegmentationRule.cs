using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Segmentation
{
	/// <summary>
	/// A sentence break rule: a segment ends where text matching <see cref="PrecedingPattern"/> is followed by text
	/// matching <see cref="FollowingPattern"/> (both regular expressions; an empty one matches anything).
	/// </summary>
	[DataContract(Namespace = "")]
	public class SegmentationRule
	{
		[DataMember]
		public string Description { get; set; }

		/// <summary>Whether the rule is applied; a rule switched off is kept as it is.</summary>
		[DataMember]
		public bool IsEnabled { get; set; } = true;

		[DataMember]
		public string PrecedingPattern { get; set; }

		[DataMember]
		public string FollowingPattern { get; set; }

		/// <summary>A rule of the same description, state and patterns, for an editor to change.</summary>
		public SegmentationRule Clone()
		{
			return (SegmentationRule)MemberwiseClone();
		}
	}
}
