/*
 * Guarantees a current WPF Application exists and returns its one active window, or null.
 */
using System.Linq;
using System.Windows;

namespace Garletor.Desktop.Platform.Helpers
{
    public static class WpfApplicationHelper
	{
		public static Application EnsureApplication()
		{
			return Application.Current ?? new Application();
		}

		public static Window GetActiveWindow()
	    {
	        EnsureApplication();

	        // Throws if several windows report active.
	        return Application.Current.Windows.OfType<Window>().SingleOrDefault(x => x.IsActive);
	    }
	}
}
