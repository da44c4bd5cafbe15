namespace Garletor.ProjectApi.Server.Model
{
	/// <summary>
	/// How the server holds a project: published, still publishing, deleted, archived, or not open to
	/// the user.
	/// </summary>
	public enum ServerProjectValidity
	{
		Published,
		Publishing,
		Deleted,
		NoPermission,
		Archived
	}
}
