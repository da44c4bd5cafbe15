/*
 * Single-instance support: DelegateToExistingInstance reports as a bool whether startup was handed
 * to a running instance, and StartStudioInstanceService starts a service for this studio.
 */
using System;

namespace Garletor.Desktop.Platform.Implementation.Proxy
{
	public interface IStudioProxy : IDisposable
	{
		bool AllowMultipleInstances { get; set; }

		bool DelegateToExistingInstance(StartupMode startupMode, bool canUseExistingInstance);

		void StartStudioInstanceService(IStudio studio, ICommandLineParsingService commandLineParsingService);
	}
}
