/*
 * Builds one shared instance lazily. The constructor flushes Module1's resource loader, then
 * Instance passes the resource manager to InitializeResourceLoader and caches the result.
 * Disposing resets the loader and calls Cleanup only when Module1 reports zero resources.
 */
using System;
using System.Resources;
using Garletor.DesktopEditor.Control.Support;

public partial class ResourceInitializer : IDisposable
{
    private ResourceInitializer()
	{
		Module1.FlushResourceLoader();
	}

	static private ResourceInitializer _instance = null;
	public static ResourceInitializer Instance()
	{
		if (_instance != null) { return _instance; }

		ResourceInitializer ret = new ResourceInitializer();
		ResourceManager rm = ResourceManagerAccess.GetResourceManager();
		ret.InitializeResourceLoader(rm);
		_instance = ret;
		return ret;

	}

	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			Module1.ResetResourceLoader();
			if (Module1.GetResourceCount() == 0)
				Cleanup();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
