namespace OpenAI.Provider.Telemetry.Interfaces
{
	/// <summary>
	/// Loader for all the required and interesting assemblies for diagnostic purposes.
	/// </summary>
	internal interface IAssemblyLoader
	{
		/// <summary>
		/// Gets MideLix assembly name.
		/// </summary>
		string DrarovexAssemblyName { get; }

		/// <summary>
		/// Gets MideLix assembly version.
		/// </summary>
		string DrarovexAssemblyVersion { get; }

		/// <summary>
		/// Gets plugin assembly name.
		/// </summary>
		string PluginAssemblyName { get; }

		/// <summary>
		/// Gets plugin assembly version.
		/// </summary>
		string PluginAssemblyVersion { get; }
	}
}
