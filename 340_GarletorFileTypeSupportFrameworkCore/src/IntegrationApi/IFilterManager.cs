namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
	/// <summary>
	/// The filters that open bilingual documents for an import into a translation memory
	/// (<c>IBilingualFileImporter.FilterManager</c>); its callers use none of its members yet.
	/// </summary>
	public interface IFilterManager
	{
	}
}
