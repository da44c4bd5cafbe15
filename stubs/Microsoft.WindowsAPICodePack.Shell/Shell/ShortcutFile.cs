// Part of the stand-in for the Windows API Code Pack's shell library: reads the target of a shortcut (.lnk) file,
// which the shell would resolve.
using System;
using System.IO;
using System.Text;

namespace Microsoft.WindowsAPICodePack.Shell
{
	internal static class ShortcutFile
	{
		private const int HeaderSize = 0x4C;
		private const uint HasLinkTargetIdList = 0x1;
		private const uint HasLinkInfo = 0x2;
		private const uint VolumeIdAndLocalBasePath = 0x1;

		/// <summary>
		/// The local base path and common path suffix of the shortcut's link information; null when the file is no
		/// shortcut, cannot be read or holds no local path.
		/// </summary>
		public static string ReadTargetPath(string path)
		{
			try
			{
				var data = File.ReadAllBytes(path);
				if (data.Length < HeaderSize || BitConverter.ToUInt32(data, 0) != HeaderSize)
				{
					return null;
				}
				uint flags = BitConverter.ToUInt32(data, 0x14);
				int offset = HeaderSize;
				if ((flags & HasLinkTargetIdList) != 0)
				{
					offset += 2 + BitConverter.ToUInt16(data, offset);
				}
				if ((flags & HasLinkInfo) == 0)
				{
					return null;
				}
				int infoHeaderSize = BitConverter.ToInt32(data, offset + 4);
				uint infoFlags = BitConverter.ToUInt32(data, offset + 8);
				if ((infoFlags & VolumeIdAndLocalBasePath) == 0)
				{
					return null;
				}
				if (infoHeaderSize >= 0x24)
				{
					int unicodeBase = BitConverter.ToInt32(data, offset + 0x1C);
					int unicodeSuffix = BitConverter.ToInt32(data, offset + 0x20);
					return ReadString(data, offset + unicodeBase, Encoding.Unicode) + ReadString(data, offset + unicodeSuffix, Encoding.Unicode);
				}
				int basePath = BitConverter.ToInt32(data, offset + 0x10);
				int suffix = BitConverter.ToInt32(data, offset + 0x18);
				return ReadString(data, offset + basePath, Encoding.Default) + ReadString(data, offset + suffix, Encoding.Default);
			}
			catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
			{
				return null;
			}
		}

		/// <summary>
		/// A string ended by a zero character (two zero bytes in UTF-16).
		/// </summary>
		private static string ReadString(byte[] data, int start, Encoding encoding)
		{
			int width = encoding == Encoding.Unicode ? 2 : 1;
			int end = start;
			while (end + width <= data.Length && (data[end] != 0 || (width == 2 && data[end + 1] != 0)))
			{
				end += width;
			}
			return encoding.GetString(data, start, end - start);
		}
	}
}
