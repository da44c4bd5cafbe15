namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// Where the content of a package that is saved comes from: the package's paragraph unit as the editor's bilingual
	/// document left it, or the retrofit file the package is saved over (only the alignments change).
	/// </summary>
	public enum ContentSource
	{
		Bilingualfile,
		GarletorRetrofit
	}
}
