/*
 * Decides whether the project's server-based translation memories sit on a server whose
 * translate-and-analyze service is version 1.3.0 or later. Execute derives one base URI from all
 * server-based providers used across the project's language directions, asks that server's version
 * endpoint, and compares the parsed version with the minimum. Parsed versions are kept in a static
 * cache shared by all instances and keyed by base URI.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.ProjectServerPlugin.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace Garletor.TranslationStudio.ProjectServerPlugin.Operations
{
    public class IsGroupshareTranslateAndAnalyzeTaskSettingsSupportedOperation : AbstractProjectOperation
    {
        private static readonly object cacheLock = new object();
        private static readonly Dictionary<string, Version> groupshareTranslateAndAnalyzeServiceVersionCache = new Dictionary<string, Version>();

        private static string Id { get { return "IsGroupshareTranslateAndAnalyzeTaskSettingsSupportedOperation"; } }

        public IsGroupshareTranslateAndAnalyzeTaskSettingsSupportedOperation(IProjectOperationSpecification projectOperationSpecification) : base(projectOperationSpecification)
        {
        }

        public override bool IsAllowed(IProject project, string operationId)
        {
            // Unlike the other operations, only the id is checked; base.IsAllowed is not
            // consulted.
            return Id.Equals(operationId, StringComparison.OrdinalIgnoreCase);
        }

        public override IProjectOperationResult Execute(IProject project, string operationId, object[] args)
        {
            Version minimumSupportedServiceVersion = new Version(1, 3, 0);
            Version groupshareTranslateAndAnalyzeServiceVersion = GetGroupshareTranslateAndAnalyzeServiceVersion(project);
            // Version 0.0, returned when no version can be found, is below 1.3.0 and so reports
            // not supported.
            return new SimpleBooleanProjectOperationResult
            {
                IsSuccesful = groupshareTranslateAndAnalyzeServiceVersion >= minimumSupportedServiceVersion
            };
        }

        private static Uri GetServerbasedTmBaseUri(IProject project)
        {
            // For each language direction, the direction's own cascade is used when it overrides
            // its parent, otherwise the configuration's; only the main provider of each entry
            // counts.
            ITranslationProviderItem[] allProvidersInProject = project.LanguageDirections.SelectMany(ld =>
            {
                ProjectCascadeItem cascade = ld.CascadeItem.OverrideParent ? ld.CascadeItem : ld.Configuration.CascadeItem;
                return cascade.CascadeEntryItems.Select(cei => cei.MainTranslationProviderItem);
            }).ToArray();

            ITranslationProviderItem[] serverBasedProvidersInProject = allProvidersInProject.Where(p => p.IsServerBasedTranslationMemory()).ToArray();

            string[] hostUriStrings = serverBasedProvidersInProject.Select(p => p.Uri.Host).Distinct().ToArray();
            // Zero hosts or more than one distinct host gives null, since no single server can be
            // asked.
            if (hostUriStrings.Length != 1)
            {
                return null;
            }

            // Remove the URI scheme additions made by MemoryProviderManager.CreateSchemedUri
            UriBuilder builder = new UriBuilder(serverBasedProvidersInProject[0].Uri);
            // A scheme such as sdltm.https becomes https; path and query are then cleared so only
            // scheme, host and port remain.
            builder.Scheme = builder.Scheme.Substring("sdltm.".Length);
            builder.Path = "";
            builder.Query = "";
            return builder.Uri;
        }

        private static Version GetGroupshareTranslateAndAnalyzeServiceVersion(IProject project)
        {
            Uri baseUri = GetServerbasedTmBaseUri(project);
            if (baseUri == null)
            {
                return new Version(0, 0);
            }

            Version maybeVersion;
            // Only successful parses are ever cached, so a failed lookup is tried again on the
            // next call.
            if (groupshareTranslateAndAnalyzeServiceVersionCache.TryGetValue(baseUri.ToString(), out maybeVersion))
            {
                return maybeVersion;
            }

            // Don't allow multiple threads to make this request in parallel
            lock (cacheLock)
            {
                try
                {
                    var client = new HttpClient();
                    client.BaseAddress = baseUri;
                    // The leading slash makes the path root-relative to the base address. The call
                    // blocks on the request; a non-success status throws and is swallowed below,
                    // giving 0.0.
                    HttpResponseMessage response = client.GetAsync("/ta/api/version").Result;
                    response.EnsureSuccessStatusCode();
                    string versionJsonString = response.Content.ReadAsStringAsync().Result;
                    TranslateAndAnalyzeVersionInfo versionInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<TranslateAndAnalyzeVersionInfo>(versionJsonString);
                    string versionString = versionInfo.TranslateAndAnalyze.ServiceVersion;
                    // For example 1.3.2+devbuilds is cut to 1.3.2, which Version.TryParse accepts.
                    int indexOfPlusCharacter = versionString.IndexOf("+");
                    if (indexOfPlusCharacter != -1)
                    {
                        versionString = versionString.Substring(0, indexOfPlusCharacter); // Don't care about "+devbuilds" suffix
                    }
                    if (Version.TryParse(versionString, out maybeVersion))
                    {
                        groupshareTranslateAndAnalyzeServiceVersionCache[baseUri.ToString()] = maybeVersion; // Remember forever
                        return maybeVersion;
                    }
                }
                catch (Exception)
                {
                }
            }

            return new Version(0, 0);
        }
    }
}
