/*
 * Process-wide, lazily created singleton that loads and stores API keys in the credential store,
 * keyed by the string form of an endpoint URI.
 */
using OpenAI.Provider.API.Models;
using OpenAI.Provider.WindowsCredentialStore;
using System;

namespace OpenAI.Provider.Services
{
    public class CredentialManager
    {
        private static readonly Lazy<CredentialManager> _instance =
        new Lazy<CredentialManager>(() => new CredentialManager());
        public static CredentialManager Instance => _instance.Value;

        public void GetAndAssignCredentials(ModelConnection modelConnection, Uri uri)
        {
            if (modelConnection is null)
                return;

            // uri must not be null; a missing or empty stored key leaves the connection's current
            // ApiKey as it is.
            string apiKey = CredentialStore.Load(uri.ToString());

            if(!string.IsNullOrEmpty(apiKey))
            {
                modelConnection.ApiKey = apiKey;
            }
        }

        public void UpdateCredentials(Uri uri, string apiKey)
        {
            string credentialsKey = uri.ToString();

            // Deleting first makes the save replace any key already stored under the same URI.
            CredentialStore.Delete(credentialsKey);
            CredentialStore.Save(credentialsKey, apiKey);
        }
    }
}
