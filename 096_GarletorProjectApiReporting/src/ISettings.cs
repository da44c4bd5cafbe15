namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Interface ISettings
	/// </summary>
	public interface ISettings
	{
		/// <summary>
		/// Gets the setting.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>System.String.</returns>
		string GetSetting(string name);
	}
}
