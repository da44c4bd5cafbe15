using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Commute.Client
{
    /// <summary>
    /// Manages the creation of <see cref="ICommuteClient"/>s
    /// </summary>
    public class CommuteClientManager : ICommuteClientManager
    {
        /// <summary>
        /// Gets a list of all the available commute client factories
        /// </summary>
        /// <returns>An enumerable list of commute client factories</returns>
        [ExcludeFromCodeCoverage]
        public static IList<ICommuteClientFactory> GetCommuteClientFactories()
        {
            // Sets up the plug-in registry on first use, so this works even when nothing has
            // loaded plug-ins yet.
            if (StudioPluginManager.PluginRegistry == null) StudioPluginManager.SetPluginRegistryAtAPI();
            var registry = new ObjectRegistry<CommuteClientFactoryExtensionAttribute, ICommuteClientFactory>(StudioPluginManager.PluginRegistry);

            // Creates a fresh set of factory objects on every call; nothing is cached between
            // calls.
            return registry.CreateObjects();
        }

        /// <summary>
        /// Gets a commute client
        /// </summary>
        /// <param name="serverUri">The URI of the server to create the client for</param>
        /// <returns>A <see cref="ICommuteClient"/> for the server's version of the commute package API</returns>
        public virtual ICommuteClient CreateCommuteClient(Uri serverUri)
        {
            // The first factory that accepts the URI wins, so the registry's order decides which
            // one is used when several accept it.
            foreach (var factory in GetCommuteClientFactories())
            {
                if (factory.SupportsServerUri(serverUri))
                {
                    return factory.CreateCommuteClient(serverUri);
                }
            }

            // Reached when no factory accepts the URI, including when no factories are registered.
            throw new ArgumentException(string.Format("No commute client found for URI: {0}", serverUri), "serverUri");
        }

        /// <summary>
        /// Determines whether this the URI is valid for a commute client and if one is available
        /// </summary>
        /// <param name="serverUri">the uri to test</param>
        /// <returns>True if the URI is a valid</returns>
        public static bool IsValidCommuteClientUri(Uri serverUri)
        {
            // Uses the same first-match search as CreateCommuteClient, so true here means a client
            // can be created for this URI.
            foreach (var factory in GetCommuteClientFactories())
            {
                if (factory.SupportsServerUri(serverUri))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Given a URI with have a reference to a task/service etc within the url strip that off and just return the client URI
        /// </summary>
        /// <param name="serverUri">The Uri to get the unqualified version of</param>
        /// <returns>An unqualified Uri</returns>
        public static Uri GetUnqualifiedServerUri(Uri serverUri)
        {
            // The factory that accepts the URI strips it back; with no matching factory this
            // throws rather than returning the input.
            foreach (var factory in GetCommuteClientFactories())
            {
                if (factory.SupportsServerUri(serverUri))
                {
                    return factory.GetUnqualifiedServerUri(serverUri);
                }
            }

            throw new ArgumentException(string.Format("No commute client found for URI: {0}", serverUri), "serverUri");
        }
    }
}
