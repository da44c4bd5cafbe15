/*
 * Adapts System.IO.DirectoryInfo to the platform's IDirectoryInfo interface, forwarding each
 * property and call to the wrapped instance. The listing methods wrap every child entry the same
 * way, so callers move through the file system only by way of the interface types.
 */
using System.Linq;
using IDirectoryInfo = Garletor.Platform.Interfaces.SystemIO.IDirectoryInfo;

namespace Garletor.Desktop.Platform.Implementation.SystemIO
{
	internal class DirectoryInfoWrapper : IDirectoryInfo
	{
		private readonly System.IO.DirectoryInfo _directoryInfo;

		public DirectoryInfoWrapper(string path)
		{
			_directoryInfo = new System.IO.DirectoryInfo(path);
		}

		public DirectoryInfoWrapper(System.IO.DirectoryInfo directoryInfo)
		{
			_directoryInfo = directoryInfo;
		}

		public string FullName => _directoryInfo.FullName;

        public string Name => _directoryInfo.Name;

        public bool Exists => _directoryInfo.Exists;

        public void Create()
		{
			_directoryInfo.Create();
		}

        public Garletor.Platform.Interfaces.SystemIO.IFileInfo[] GetFiles()
		{
			// Each FileInfo returned is wrapped in a new FileInfoWrapper, and an empty directory
			// gives an empty array.
			return _directoryInfo.GetFiles().Select(f => new FileInfoWrapper(f)).ToArray();
		}

        public IDirectoryInfo[] GetDirectories()
		{
			return _directoryInfo.GetDirectories().Select(d => new DirectoryInfoWrapper(d)).ToArray();
		}
	}
}
