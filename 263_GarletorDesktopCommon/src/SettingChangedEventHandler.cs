namespace Garletor.Desktop.Common 
{
	/// <summary>
	/// Summary description for SettingChangedEventHandler.
	/// </summary>
	public delegate void SettingChangedEventHandler(string key);
}
