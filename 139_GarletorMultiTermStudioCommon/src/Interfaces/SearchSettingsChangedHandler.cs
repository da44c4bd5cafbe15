namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// Notifies that search settings has been changed.
	/// </summary>
	public delegate void SearchSettingsChangedHandler(ISearchSettings settings);
}
