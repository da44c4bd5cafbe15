using System;

namespace Garletor.Tools.Common
{
	/// <summary>
	/// Looks up places in the file system.
	/// </summary>
	public class FileSpy
	{
		/// <summary>
		/// The path of a special folder of this machine or user (e.g. the common application data folder).
		/// </summary>
		public PathString SpecialFolderPath(Environment.SpecialFolder folder)
		{
			return new PathString(Environment.GetFolderPath(folder));
		}
	}
}
