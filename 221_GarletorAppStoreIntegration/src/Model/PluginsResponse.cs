/*
 * Wraps a list of PluginDetails in one settable Value property, which stays null until assigned.
 */
using System.Collections.Generic;

namespace Garletor.AppStoreIntegration.Model
{
    public class PluginsResponse
    {
        public List<PluginDetails> Value { get; set; }
    }
}
