using System;
using System.IO;

namespace Garletor.Tools.Common
{
	/// <summary>
	/// A file or folder path. Both '\' and '/' separate names, as on Windows, and the path is kept
	/// with this system's separator; '/' between two paths joins them.
	/// </summary>
	public class PathString
	{
		private readonly string path;

		public PathString(string path)
		{
			if (path == null)
			{
				throw new ArgumentNullException("path");
			}
			this.path = path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The last name in the path.
		/// </summary>
		public PathString FileName
		{
			get { return new PathString(Path.GetFileName(this.path)); }
		}

		/// <summary>
		/// The folder that holds this path, or null for a root.
		/// </summary>
		public PathString Parent()
		{
			var parent = Path.GetDirectoryName(this.path);
			return parent == null ? null : new PathString(parent);
		}

		/// <summary>
		/// Joins <paramref name="right"/> to <paramref name="left"/>; a rooted right side stands alone.
		/// </summary>
		public static PathString operator /(PathString left, PathString right)
		{
			return new PathString(Path.Combine(left.path, right.path));
		}

		public static explicit operator string(PathString pathString)
		{
			return pathString?.path;
		}

		public override string ToString()
		{
			return this.path;
		}
	}
}
