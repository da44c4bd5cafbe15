namespace Garletor.LanguagePlatform.Core.Resources
{
	/// <summary>
	/// Whether a language resource can be had.
	/// </summary>
	public enum ResourceStatus
	{
		NotAvailable = 0,
		Loadable = 1,
		Loaded = 2
	}
}
