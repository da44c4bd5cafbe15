namespace Garletor.Core.Processing.Alignment.GarletorAlignPackage
{
	/// <summary>
	/// A retrofit package: the target segments of a bilingual file (left) aligned with the sentences of its reviewed
	/// target document (right), with the way back from each left segment to the bilingual file, the bilingual file's
	/// path, the project it belongs to and the lowest quality of the alignments that change it.
	/// </summary>
	public class GarletorRetrofitPackage : GarletorAlignPackage
	{
		public GarletorRetrofitPackage()
		{
			ReverseMapper = new ReverseMapper(this);
		}

		public ReverseMapper ReverseMapper { get; }

		public string BilingualFilePath { get; set; }

		public string ProjectId { get; set; }

		public int MinimumAlignmentQuality { get; set; }
	}
}
