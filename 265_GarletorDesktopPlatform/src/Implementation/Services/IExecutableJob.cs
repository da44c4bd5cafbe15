/*
 * Internal job that can be executed with optional automatic finalization, or finalized explicitly.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Implementation.Services
{
	internal interface IExecutableJob : IJob
	{
		void Execute(bool autoFinalize);

		void FinalizeJob();
	}
}
