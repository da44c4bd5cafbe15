namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// The phases of updating a bilingual file from a retrofit package: reading the package, then writing the file.
	/// </summary>
	public enum UpdateSdlxliffPhase
	{
		ReadingPackage,
		UpdatingFile
	}
}
