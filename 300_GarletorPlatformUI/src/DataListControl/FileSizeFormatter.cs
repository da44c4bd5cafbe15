namespace Garletor.Platform.UI.DataListControl
{
	/// <summary>
	/// A file's size as lists show it: whole kilobytes, rounded up, with thousands separators ("12 KB").
	/// </summary>
	public static class FileSizeFormatter
	{
		public static string FormatFileSize(long size)
		{
			return string.Format("{0:N0} KB", size == 0 ? 0 : size / 1024 + 1);
		}
	}
}
