using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Tells which plug-in failed to load, and why.
    /// </summary>
    public class PluginLoadExceptionEventArgs : EventArgs
    {
        public PluginLoadExceptionEventArgs(IPluginDescriptor pluginDescriptor, Exception exception)
        {
            PluginDescriptor = pluginDescriptor;
            Exception = exception;
        }

        public IPluginDescriptor PluginDescriptor { get; private set; }

        public Exception Exception { get; private set; }
    }
}
