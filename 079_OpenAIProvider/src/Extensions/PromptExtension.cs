/*
 * Helpers for the provider's prompt and connection models: completeness checks, a text filter for
 * prompt lists, and mapping to the host's Prompt and Connection types, which receive only an Id
 * and a Name. The list conversions call the single-item mappers for each element, so a null
 * element becomes a null entry rather than being skipped.
 */
using OpenAI.Provider.API.Models;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prompt = Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt;


namespace OpenAI.Provider.Extensions
{
    public static class PromptExtension
    {
        public static bool IsEmpty(this ModelPrompt prompt)
        {
            if (prompt == null)
            {
                return true;
            }

            // A prompt counts as empty if any one of text, system text or name is null or empty,
            // not only when all of them are.
            return string.IsNullOrEmpty(prompt.Text) || string.IsNullOrEmpty(prompt.SystemText) || string.IsNullOrEmpty(prompt.Name);
        }

        public static bool IsEmpty(this ModelConnection connection)
        {
            if (connection == null)
            {
                return true;
            }

            // The same rule applies to connections: name, endpoint and model must all be present.
            return string.IsNullOrEmpty(connection.Name) || string.IsNullOrEmpty(connection.Endpoint) || string.IsNullOrEmpty(connection.Model);
        }

        public static ObservableCollection<ModelPrompt> Filtered(this ObservableCollection<ModelPrompt> prompts, string searchQuery)
        {
            // Returns the same collection instance, not a copy, when there is no query.
            if (string.IsNullOrEmpty(searchQuery))
                return prompts;

            // Lowercasing both sides makes the match case-insensitive. For example, query Tone
            // matches a prompt named Fix tone, or one whose text contains TONE.
            var query = searchQuery.ToLower();

            var filteredPrompts = prompts
                .Where(p => p.Name.ToLower().Contains(query) || p.Text.ToLower().Contains(query))
                .ToList();

            return new ObservableCollection<ModelPrompt>(filteredPrompts);
        }

        public static Prompt ToPrompt(this ModelPrompt prompt)
        {
            if (prompt == null)
            {
                return null;
            }

            // Only Id and Name are set on the host prompt; text and system text are not carried
            // over.
            return new Prompt()
            {
                Id = prompt.Id,
                Name = prompt.Name
            };
        }

        public static Connection ToConnection(this ModelConnection connection)
        {
            if (connection == null)
            {
                return null;
            }

            return new Connection()
            {
                Id = connection.Id,
                Name = connection.Name
            };
        }

        public static List<Prompt> ToPrompts(this IEnumerable<ModelPrompt> prompts)
        {
            List<Prompt> aiPrompts = new List<Prompt>();

            foreach (var prompt in prompts)
            {
                // ToPrompt returns null for a null element, so the output keeps the input's count
                // and order.
                aiPrompts.Add(prompt.ToPrompt());
            }

            return aiPrompts;
        }

        public static List<Connection> ToConnections(this IEnumerable<ModelConnection> connections)
        {
            List<Connection> aiConnections = new List<Connection>();

            foreach (var connection in connections)
            {
                aiConnections.Add(connection.ToConnection());
            }

            return aiConnections;
        }
    }
}
