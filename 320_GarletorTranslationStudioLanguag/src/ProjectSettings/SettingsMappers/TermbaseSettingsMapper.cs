/*
 * Replaces the project's cloud terminology termbase entry with a new one that describes all of the
 * cloud project's termbases. MapProjectSettings removes the old entry of the same name, keeps its
 * enabled state and inserts the new entry at the head of the list. GetSettingsXml builds that
 * entry's settings: it serialises the termbase list to JSON, Base64-encodes it into the provider
 * path, and serialises the whole settings object to XML. The changed configuration is then
 * assigned back to the project.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.MultiTerm.Core.Settings;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappingInfrastructure;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectSettings.SettingsMappers
{
    /// <summary>
    /// Gives the project one cloud terminology provider over all the cloud project's termbases (their ids travel,
    /// Base64 JSON, in the provider's address, where the cloud terminology provider reads them).
    /// </summary>
    internal class TermbaseSettingsMapper : IProjectSettingsMapper
    {
        private const string LcTerminologyName = "GARLETOR Language Cloud Terminology";
        private const string LcTerminologyScheme = "languagecloud.terminology";

        private readonly IProject _project;
        private readonly ProjectModelDownload _languageCloudProject;
        private readonly ILogger _log;

        public TermbaseSettingsMapper(IProject project, ProjectModelDownload languageCloudProject, ILoggerFactory loggerFactory)
        {
            _project = project;
            _languageCloudProject = languageCloudProject;
            _log = loggerFactory.CreateLogger<TermbaseSettingsMapper>();
        }

        /// <summary>
        /// A project with no cloud termbases keeps its termbases. The provider stays disabled when the user disabled it.
        /// </summary>
        public void MapProjectSettings()
        {
            if (_languageCloudProject.Termbases == null || !_languageCloudProject.Termbases.Any())
            {
                return;
            }
            var configuration = _project.TermbaseConfiguration;
            // The entry is found by display name only, so any termbase listed under this exact
            // name is treated as the cloud one and replaced.
            var existing = configuration.Termbases.FirstOrDefault(t => t.Name == LcTerminologyName);
            // This is true when there is no entry yet or the entry is enabled. Only an existing
            // entry with Enabled false makes the new one disabled.
            var enabled = existing?.Enabled != false;
            if (existing != null)
            {
                configuration.Termbases.Remove(existing);
            }
            // Index 0 puts the cloud terminology provider first in the project's termbase list.
            configuration.Termbases.Insert(0, new Garletor.ProjectApi.Implementation.TermbaseApi.ProjectTermbase(LcTerminologyName, GetSettingsXml(), null, enabled));
            _project.TermbaseConfiguration = configuration;
            _log.LogDebug("The project's cloud terminology has {0} termbases", _languageCloudProject.Termbases.Count);
        }

        private string GetSettingsXml()
        {
            var termbases = _languageCloudProject.Termbases.Select(t => new ProjectTermbase
            {
                Id = t.TermbaseId,
                Disabled = false,
                Tenant = _languageCloudProject.AccountId,
                EntryTemplateId = t.ProjectTermbaseEntryTemplateId
            }).ToList();
            // Property names are camel-cased and null properties are left out, so a termbase
            // without an entry template id has no such property in the JSON.
            var json = JsonConvert.SerializeObject(new { termbases }, new JsonSerializerSettings
            {
                ContractResolver = new CamelCasePropertyNamesContractResolver(),
                NullValueHandling = NullValueHandling.Ignore
            });
            // Base64 text can contain '+', '/' and '=', which is why the path escapes the encoded
            // text before it goes into the query string.
            var encoded = Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
            // The host part of the path is the current Unix time in seconds, so paths built in
            // different seconds differ even for the same termbases; the escaped data, the
            // separator and the provider name follow it.
            var settings = new TermbaseSettings
            {
                IsCustom = true,
                Local = false,
                Path = LcTerminologyScheme + "://" + DateTimeOffset.UtcNow.ToUnixTimeSeconds() + "/?termbasesV1=" + Uri.EscapeDataString(encoded) + "\\%\\" + LcTerminologyName
            };
            var builder = new StringBuilder();
            using (var writer = new StringWriter(builder))
            {
                new XmlSerializer(typeof(TermbaseSettings)).Serialize(writer, settings);
            }
            return builder.ToString();
        }
    }
}
