namespace Garletor.TranslationStudio.Api.Common
{
	/// <summary>
	/// The studio's icons that manager commands name; a command's entry is placed by its icon's value.
	/// </summary>
	public enum TelvoDexIconName
	{
		CloudNew,
		CloudBrowser,
		RefreshFile,
		CloudReady
	}
}
