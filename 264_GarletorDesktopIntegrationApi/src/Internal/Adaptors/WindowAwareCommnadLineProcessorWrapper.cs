using Garletor.Desktop.IntegrationApi.Extensions.CommandLine;
using Garletor.Desktop.Platform;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
	/// <summary>
	/// Wraps a plugin command line processor that implements window aware.
	/// </summary>
	internal class WindowAwareCommnadLineProcessorWrapper
        : CommnadLineProcessorWrapper, IWindowAwareCommandLineProcessor
	{
		/// <summary>
		/// Window starts null and must be set by the host before a processor that needs it runs.
		/// </summary>
		public WindowAwareCommnadLineProcessorWrapper(IExternalCommandLineProcessor external)
			:base(external)
		{
		}

		public IStudioWindow Window { get; set; }
	}
}
