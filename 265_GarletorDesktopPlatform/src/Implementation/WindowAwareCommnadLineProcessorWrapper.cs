/*
 * Extends the command line processor wrapper with a settable studio window and otherwise behaves
 * exactly like the base wrapper.
 */
using Garletor.Desktop.IntegrationApi.Extensions.CommandLine;

namespace Garletor.Desktop.Platform.Implementation
{
	class WindowAwareCommnadLineProcessorWrapper : CommnadLineProcessorWrapper, IWindowAwareCommandLineProcessor
	{
		public WindowAwareCommnadLineProcessorWrapper(IExternalCommandLineProcessor external) : base(external)
		{
		}

		#region IWindowAwareCommandLineProcessor Members

		public IStudioWindow Window { get; set; }

		#endregion
	}
}
