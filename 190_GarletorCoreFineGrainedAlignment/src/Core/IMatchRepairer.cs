namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// A component that repairs fuzzy matches with the help of the units' fine-grained alignment; the
	/// match repair's deferred repairers derive from it.
	/// </summary>
	public interface IMatchRepairer
	{
	}
}
