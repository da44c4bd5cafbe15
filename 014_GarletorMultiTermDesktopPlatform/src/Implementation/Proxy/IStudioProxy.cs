using System;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.Proxy
{
    /// <summary>
    /// The client side interface with which a new instance will interact with a
    /// previously running instance of the studio process.
    /// </summary>
    internal interface IStudioProxy : IDisposable
    {
        /// <summary>
        /// These methods mirror the WCF service contract one to one.
        /// </summary>
        void Ping();

        void Activate();

        void ProcessCommandLine(CommandLineArguments commandLine);
    }
}
