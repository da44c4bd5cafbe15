namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel.Internal
{
	/// <summary>
	/// Enumerates the different versions of the UserManager supported.
	/// </summary>
	internal enum UserManagerVersion
	{
		UserManager2011,
		UserManager2012
	}
}
