namespace Garletor.Versioning
{
	/// <summary>
	/// Tells which product version is running.
	/// </summary>
	public interface IStudioVersionService
	{
		StudioVersion GetStudioVersion();
	}
}
