/*
 * Builds telemetry events for termbase creation, advanced search and simple named actions,
 * returning early when telemetry is off so that no termbase or XML work happens. Local termbases
 * are described through the ITermbase object model and server termbases through their XML
 * definition string. Both paths add the same NumberOfLanguages and LanguageN keys and the same
 * descriptive field summary. Each public Track method builds one event, fills it and passes it to
 * Telemetry.TrackEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.MultiTerm.TMO.Interop;
using System.Xml;

namespace MultiTerm.Core.Telemetry
{
    public static class TelemetryHelper
    {
        public static void TrackCreateLocalTermbase(ITermbase termbase)
        {
            if (!Telemetry.IsEnabled)
                return;

            var telemetryEvent = NewEventCreateTermbase(true);
            // Passing false keeps per-language term counts out of the creation event.
            AddLanguages(telemetryEvent, termbase, false);
            AddDescriptiveFields(telemetryEvent, termbase);
            Telemetry.TrackEvent(telemetryEvent);
        }

        public static void TrackCreateServerTermbase(string definition)
        {
            if (!Telemetry.IsEnabled)
                return;

            var telemetryEvent = NewEventCreateTermbase(false);
            AddLanguages(telemetryEvent, definition);
            AddDescriptiveFields(telemetryEvent, definition);
            Telemetry.TrackEvent(telemetryEvent);
        }

        /// <summary>
        /// param holds alternating name and value entries read two at a time, so ["Command", "x"]
        /// becomes the single property Command=x.
        /// </summary>
        public static void TrackSimpleEvent(string eventName, List<string> param = null)
        {
            if (!Telemetry.IsEnabled)
                return;

            var telemetryEvent = new TelemetryEvent(eventName);
            if (param != null)
            {
                for (int i = 0; i < param.Count; i += 2)
                    telemetryEvent.AddProperty(param[i], param[i + 1]);
            }

            Telemetry.TrackEvent(telemetryEvent);
        }

        private static TelemetryEvent NewEventCreateTermbase(bool isLocal)
        {
            var telemetryEvent = new TelemetryEvent("Create Termbase");
            telemetryEvent.AddProperty("TermbaseType", isLocal ? "local" : "server");
            return telemetryEvent;
        }

        public static void AddDescriptiveFields(TelemetryEvent e, ITermbase termbase)
        {
            AddDescriptiveFields(e, termbase.Definition._Definition);
        }

        private static void AddDescriptiveFields(TelemetryEvent e, string definition)
        {
            var (count, telemetryStr) = GetTelemetryDescriptiveFileldsInfo(definition);
            e.AddMetric("DescriptiveFieldsCount", count);
            e.AddProperty("DescriptiveFields", telemetryStr);
        }

        /// <summary>
        /// Counts field nodes by their lowercased Structure/Type text. For three nodes typed Text,
        /// text and Picklist it returns (3, "picklist:1;text:2"). The first value is the total node
        /// count; the second is the per-type tallies, sorted as whole strings and joined by
        /// semicolons.
        /// </summary>
        private static (int, string) GetTelemetryDescriptiveFileldsInfo(string definition)
        {
            var doc = new XmlDocument();
            doc.LoadXml(definition);

            var countDict = new Dictionary<string, int>();
            var nodes = doc.SelectNodes(@"/Output/Object/TerminologyFields/Node");
            for(var i = 0; i < nodes.Count; i++)
            {
                var typeNode = nodes.Item(i).SelectSingleNode("Structure/Type");
                // Lowercasing merges types that differ only in case into one tally.
                var typeVal = typeNode.InnerText.ToLower();

                if(countDict.ContainsKey(typeVal))
                {
                    countDict[typeVal] += 1;
                }
                else
                {
                    countDict[typeVal] = 1;
                }
            }

            var descripFieldsList = new List<string>();
            foreach (var pair in countDict)
                descripFieldsList.Add($"{pair.Key}:{pair.Value}");
                        
            // Sort descriptive fields alphabetically for analysis convenience.
            descripFieldsList.Sort();
            return (nodes.Count, string.Join(";", descripFieldsList));
        }

        public static void AddLanguages(TelemetryEvent e, ITermbase termbase, bool addEntryCount = true)
        {
            // Server termbases never get entry counts, whatever the caller passed.
            if (!termbase._IsLocal)
                addEntryCount = false;

            var indexes = termbase.Definition.Indexes;
            e.AddMetric("NumberOfLanguages", indexes.Count);

            var langInfoBuilder = new StringBuilder();
            for (int i = 0; i < indexes.Count; ++i)
            {
                var index = indexes[i];
                e.AddProperty($"Language{i + 1}", index.Locale);

                if (addEntryCount)
                {
                    var nbrOfEntries = termbase.Information.get_NumberOfEntriesInIndex(index.Language);
                    e.AddMetric($"Language{i + 1}Terms", nbrOfEntries);

                    // The separator goes before every item but the first, giving for example
                    // "en-US:120;de-DE:118" for two indexes.
                    if (i > 0)
                        langInfoBuilder.Append(";");
                    langInfoBuilder.Append($"{index.Locale}:{nbrOfEntries}");

                }
            }

            if (addEntryCount)
            {
                e.AddProperty("LanguageInfo", langInfoBuilder.ToString());
            }
        }

        /// <summary>
        /// Reads locales from the Languages/ItemLocale elements of the definition XML in document
        /// order, so Language1 is the first listed locale.
        /// </summary>
        public static void AddLanguages(TelemetryEvent e, string definition)
        {
            var doc = new XmlDocument();
            doc.LoadXml(definition);

            var nodes = doc.SelectNodes(@"/Output/Object/Languages/ItemLocale");

            e.AddMetric("NumberOfLanguages", nodes.Count);

            for (int i = 0; i < nodes.Count; ++i)
            {
                string locale = nodes.Item(i).InnerText;
                e.AddProperty($"Language{i + 1}", locale);
            }
        }

        public static void TrackAdvancedSearch(string command)
        {
            // Sends the raw search command as the single Command property.
            TrackSimpleEvent("Advanced Search", new List<string>() { "Command", command });
        }
    }
}
