namespace Garletor.ProjectApi.Implementation.SegmentProcessors
{
	/// <summary>
	/// Processes every segment of a file.
	/// </summary>
	public class WholeFileProcessor : ISegmentProcessor
	{
		public bool ShouldProcess(string paragraphUnitId, string segmentId) => true;
	}
}
