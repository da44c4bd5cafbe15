/*
 * A job with an Execute that takes an auto-finalize flag and a separate FinalizeJob call.
 */
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Services
{
    internal interface IExecutableJob : IJob
    {
        void Execute(bool autoFinalize);

        void FinalizeJob();
    }
}
