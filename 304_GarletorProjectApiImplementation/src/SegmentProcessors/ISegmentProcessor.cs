namespace Garletor.ProjectApi.Implementation.SegmentProcessors
{
	/// <summary>
	/// Chooses the segments of a file that a pass over the file processes.
	/// </summary>
	public interface ISegmentProcessor
	{
		bool ShouldProcess(string paragraphUnitId, string segmentId);
	}
}
