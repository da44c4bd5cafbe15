using Newtonsoft.Json;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// The user credentials a terminology provider connects with, and whether they are kept after the
	/// program ends. Two credentials are equal when they hold the same user credentials.
	/// </summary>
	public class TerminologyProviderCredential
	{
		public TerminologyProviderCredential(TerminologyUserCredentials credential, bool persist)
		{
			Credential = credential;
			Persist = persist;
		}

		public TerminologyUserCredentials Credential { get; }

		public bool Persist { get; }

		/// <summary>
		/// The user credentials as JSON text; null when there are none.
		/// </summary>
		public string CredentialString => Credential == null ? null : JsonConvert.SerializeObject(Credential);

		public override bool Equals(object obj)
		{
			return obj is TerminologyProviderCredential other && string.Equals(CredentialString, other.CredentialString);
		}

		public override int GetHashCode()
		{
			return CredentialString?.GetHashCode() ?? 0;
		}
	}
}
