namespace Garletor.ProjectApi
{
	public enum MergeState
	{
		/// <summary>
		/// NotMerged is the zero value, so a field that was never set reads as NotMerged.
		/// </summary>
		NotMerged,
		Merged,
		Split
	}
}
