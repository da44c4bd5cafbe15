/*
 * Event data that carries the single plugin an action or notice is about.
 */
using System;
using Garletor.AppStoreIntegration.Model;

namespace Garletor.AppStoreIntegration.Helpers
{
    public class PluginEventArgs : EventArgs
    {
        public PluginEventArgs(Plugin plugin)
        {
            Plugin = plugin;
        }

        public Plugin Plugin { get; }
    }
}
