using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.EditDistance
{
	/// <summary>
	/// One operation of an edit distance: which source and target objects it joins, what it does
	/// to them and what it costs.
	/// </summary>
	[DataContract]
	public class EditDistanceItem
	{
		/// <summary>
		/// The index of the source object.
		/// </summary>
		[DataMember]
		public int Source { get; set; }

		/// <summary>
		/// The index of the target object.
		/// </summary>
		[DataMember]
		public int Target { get; set; }

		[DataMember]
		public EditOperation Operation { get; set; }

		[DataMember]
		public EditDistanceResolution Resolution { get; set; }

		[DataMember]
		public double Costs { get; set; }

		/// <summary>
		/// For a move: where the source object went in the target.
		/// </summary>
		[DataMember]
		public int MoveSourceTarget { get; set; }

		/// <summary>
		/// For a move: where the target object came from in the source.
		/// </summary>
		[DataMember]
		public int MoveTargetSource { get; set; }
	}
}
