/*
 * Turns a project's termbase configuration into the list of terminology providers that can be
 * used, doing the work on a background task. Entries that are switched on but whose provider
 * cannot be loaded, or is out of date, are switched off in the configuration itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Garletor.Core.Globalization;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.TermbaseApi;
using Garletor.TranslationResourcesApi.TB;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.Editor.Terminology {
    public static class ProjectTermbaseConfigurationExtensions
    {
        public static async Task<List<ITerminologyProvider>> GetEnabledTermbasesAsync(this IProjectTermbaseConfiguration termbaseConfiguration, CancellationToken cancellationToken)
        {
            // A missing configuration or termbase list gives an empty list, not null.
            if (termbaseConfiguration?.Termbases == null)
                return new List<ITerminologyProvider>();

            var enabledTermbases = await Task.Run(() =>
            {
                var termbases = new List<ITerminologyProvider>();
                foreach (var termbaseInfo in termbaseConfiguration.Termbases)
                {
                    // Cancellation is checked once per entry, so the task stops with
                    // OperationCanceledException between entries.
                    cancellationToken.ThrowIfCancellationRequested();

                    if (!termbaseInfo.Enabled)
                        continue;

                    var termbase = termbaseConfiguration.TermbasesProvider?.GetTermbase(termbaseInfo);
                    if (termbase == null)
                    {
                        // Switching the entry off here changes the shared configuration, so later
                        // calls skip it before looking up its provider.
                        termbaseInfo.Enabled = false;
                        continue;
                    }

                    // Remote online services skip the up-to-date check; every other provider type
                    // must pass it to be returned.
                    if (termbase.Type != TerminologyProviderType.RemoteTerminologyOnlineService &&
                        !termbase.IsProviderUpToDate())
                    {
                        termbaseInfo.Enabled = false;
                        continue;
                    }

                    termbases.Add(termbase);
                }

                return termbases;
            }).ConfigureAwait(false);

            return enabledTermbases;
        }
    }
}
