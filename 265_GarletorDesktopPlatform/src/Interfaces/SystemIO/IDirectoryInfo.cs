/*
 * Exposes a directory's full path and whether it exists, and lets it be created.
 */
namespace Garletor.Desktop.Platform.Interfaces.SystemIO
{
	public interface IDirectoryInfo
	{
		string FullName { get; }

		bool Exists { get; }

		void Create();
	}
}
