/*
 * A static registry that maps each window to its UltraToolbarsManager. Registering again for the
 * same window replaces the earlier entry; looking up an unregistered window throws
 * KeyNotFoundException from the dictionary indexer.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Platform.UI
{
	internal static class IgToolbarsManagers
	{
		private static readonly Dictionary<IStudioWindow, UltraToolbarsManager> _managers =
			new Dictionary<IStudioWindow, UltraToolbarsManager>();

		public static UltraToolbarsManager GetToolsbarsManager(IStudioWindow window)
		{
			return _managers[window];
		}

		public static void RegisterToolsbarsManager(IStudioWindow window, UltraToolbarsManager manager)
		{
			_managers[window] = manager;
		}
	}
}
