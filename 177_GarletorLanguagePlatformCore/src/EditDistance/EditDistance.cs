using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.EditDistance
{
	/// <summary>
	/// The edit distance between two sequences of objects (tokens or characters): what it costs to
	/// turn the source sequence into the target, with the operations that make it up.
	/// </summary>
	[DataContract]
	public class EditDistance
	{
		[DataMember]
		private int _sourceObjectCount;

		[DataMember]
		private int _targetObjectCount;

		[DataMember]
		private List<EditDistanceItem> _items = new List<EditDistanceItem>();

		public EditDistance(int sourceObjectCount, int targetObjectCount, double distance)
		{
			_sourceObjectCount = sourceObjectCount;
			_targetObjectCount = targetObjectCount;
			Distance = distance;
		}

		/// <summary>
		/// The summed costs of the operations.
		/// </summary>
		[DataMember]
		public double Distance { get; set; }

		/// <summary>
		/// The similarity of the two sequences, 0 to 1: one less the distance over the longer
		/// sequence's length. Two empty sequences, or a distance of 0, score 1.
		/// </summary>
		public double Score
		{
			get
			{
				int longer = _sourceObjectCount > _targetObjectCount ? _sourceObjectCount : _targetObjectCount;
				if (longer == 0)
					return 1.0;
				double score = 1.0 - Distance / longer;
				return score < 0.0 ? 0.0 : score;
			}
		}

		public void Add(EditDistanceItem item)
		{
			_items.Add(item);
		}
	}
}
