namespace Garletor.ProjectApi
{
	public enum MergeState
	{
		/// <summary>
		/// NotMerged is the zero value, so a field that was never set reads as NotMerged.
		/// </summary>
		NotMerged,
		Merged,
		Split,
		/// <summary>
		/// The state of a file after its merge: Merged.
		/// </summary>
		AfterMerge = Merged,
		/// <summary>
		/// A merge in effect: its files are included in the merged file, Merged.
		/// </summary>
		Included = Merged,
		/// <summary>
		/// A merge that is asked for and not carried out yet.
		/// </summary>
		Pending = 3,
		/// <summary>
		/// A merged file that can't be translated: the files list shows no parts under it.
		/// </summary>
		NotTranslatable
	}
}
