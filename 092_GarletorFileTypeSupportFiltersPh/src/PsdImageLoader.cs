/*
 * Loads PSD images with Aspose.PSD and runs the first load under a lock; later loads skip it.
 */
namespace Garletor.FileTypeSupport.Filters.Photoshop
{
	internal static class PsdImageLoader
	{
		private static readonly object InitLock = new object();

		private static volatile bool _initialized;

		public static Aspose.PSD.Image Load(string filePath)
		{
			if (!_initialized)
			{
				lock (InitLock)
				{
					// Rechecked inside the lock so threads that waited do not load under it again.
					if (!_initialized)
					{
						Aspose.PSD.Image result = Aspose.PSD.Image.Load(filePath);
						// Set only after a successful load, so a failing first load leaves later
						// calls still locking.
						_initialized = true;
						return result;
					}
				}
			}
			return Aspose.PSD.Image.Load(filePath);
		}
	}
}
