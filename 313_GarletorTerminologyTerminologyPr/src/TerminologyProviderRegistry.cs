/*
 * Instantiates every extension registered for one extension attribute and keeps those that
 * succeed. CreateObjects walks ExtensionPoint.Extensions in order, creates and casts each
 * instance, and records any extension whose creation or cast throws instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    internal class TerminologyProviderRegistry<TExtensionAttribute, TExtensionType> : ObjectRegistry<TExtensionAttribute, TExtensionType>
        where TExtensionAttribute : ExtensionAttribute where TExtensionType : class
    {
        public TerminologyProviderRegistry(IPluginRegistry pluginRegistry) : base(pluginRegistry)
        {

        }

        public override TExtensionType[] CreateObjects()
        {
            // Discards the failure list, so callers of this overload see only the successful
            // instances.
            return CreateObjects(out _);
        }

        public TExtensionType[] CreateObjects(out IList<IExtension> failedTerminologyProviders)
        {
            IList<IExtension> failedTerminologyProvidersTemp = new List<IExtension>();
            IList<TExtensionType> terminologyProviders = new List<TExtensionType>();

            for (var i = 0; i < ExtensionPoint.Extensions.Count; i++)
            {
                try
                {
                    terminologyProviders.Add((TExtensionType)ExtensionPoint.Extensions[i].CreateInstance());
                }
                catch (Exception)
                {
                    failedTerminologyProvidersTemp.Add(ExtensionPoint.Extensions[i]);
                }
            }

            // Null rather than empty when nothing failed; for example, three extensions with the
            // second one throwing give two instances and a one-item failure list.
            failedTerminologyProviders = failedTerminologyProvidersTemp.Count > 0 ? failedTerminologyProvidersTemp : null;

            return terminologyProviders.ToArray();
        }
    }
}
