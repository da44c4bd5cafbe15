namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Entities
{
	/// <summary>
	/// The available database server types.
	/// </summary>
	public enum DatabaseServerType
	{
		/// <summary>
		/// Zero is the default value, so an unset field reads as Unknown.
		/// </summary>
		Unknown = 0,
		SqlServer = 1,
		Oracle = 2
	}
}
