namespace Garletor.ProjectAutomation.Core
{
	/// <summary>
	/// Project type.
	/// </summary>
	public enum ProjectType
	{
		/// <summary>
		/// Standard project, typically of additional types
		/// </summary>
		Standard = 0, 
		/// <summary>
		/// Single-file project
		/// </summary>
		SingleFile = 1,
		/// <summary>
		/// Project imported from Studio TM
		/// </summary>
		ImportedFromStudio = 2,
		/// <summary>
		/// Project imported from TMS
		/// </summary>
		ImportedFromTms = 3,
		/// <summary>
		/// Project imported from Studio TW
		/// </summary>
		ImportedFromTeamWorks = 4,
		/// <summary>
		/// Project imported from WorldServer
		/// </summary>
		ImportedFromWorldServer = 5,
		/// <summary>
		/// Project on the server
		/// </summary>
		ServerProject = 6,
		/// <summary>
		/// Project imported from unknown system
		/// </summary>
		ImportedFromUnknownSystem = 7,
		/// <summary>
		/// Downloaded from language cloud
		/// </summary>
		DownloadedFromLanguageCloud = 8,
		/// <summary>
		/// Imported from language cloud
		/// </summary>
		ImportedFromLanguageCloud = 9,
		/// <summary>
		/// Imported from third-party plugin
		/// </summary>
		ImportedFromThirdPartyPlugin = 10,
		/// <summary>
		/// In language cloud
		/// </summary>
		InLanguageCloud = 11,
		/// <summary>
		/// Package saved to cloud
		/// </summary>
		PackageSavedToCloud = 12
	}
}
