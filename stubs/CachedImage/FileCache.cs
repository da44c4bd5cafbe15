// Stand-in for CachedImage.FileCache (the CachedImage library): where downloaded pictures are cached. The stand-in
// keeps the settings its callers make.
namespace CachedImage
{
	public static class FileCache
	{
		public enum CacheMode
		{
			/// <summary>
			/// The system's internet cache.
			/// </summary>
			WinINet,

			/// <summary>
			/// A folder of the application's own, AppCacheDirectory.
			/// </summary>
			Dedicated
		}

		public static CacheMode AppCacheMode { get; set; } = CacheMode.WinINet;

		public static string AppCacheDirectory { get; set; }
	}
}
