using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core
{
	/// <summary>
	/// Keeps the credentials terminology providers sign in with, by the provider's address. Only the
	/// credentials given to be kept (<see cref="TerminologyProviderCredential.Persist"/>) are written when
	/// the store is serialized as XML; every change raises <see cref="CredentialsChanged"/>, so the
	/// store's owner can write it again.
	/// </summary>
	[XmlRoot("TerminologyProviderCredentialStore")]
	public class TerminologyProviderCredentialStore : IXmlSerializable
	{
		private readonly Dictionary<string, TerminologyProviderCredential> _credentials = new Dictionary<string, TerminologyProviderCredential>();

		public event EventHandler CredentialsChanged;

		/// <summary>
		/// The credential kept for the provider address, or null.
		/// </summary>
		public TerminologyProviderCredential GetCredential(Uri uri)
		{
			lock (_credentials)
			{
				return _credentials.TryGetValue(uri.ToString(), out var credential) ? credential : null;
			}
		}

		/// <summary>
		/// Adds the credential of a provider address that has none yet; an address that has one
		/// throws <see cref="ArgumentException"/>.
		/// </summary>
		public void AddCredential(Uri uri, TerminologyProviderCredential credential)
		{
			lock (_credentials)
			{
				_credentials.Add(uri.ToString(), credential);
			}
			OnCredentialsChanged();
		}

		/// <summary>
		/// Adds the credential, or replaces the one the provider address has.
		/// </summary>
		public void AddOrUpdateCredential(Uri uri, TerminologyProviderCredential credential)
		{
			lock (_credentials)
			{
				_credentials[uri.ToString()] = credential;
			}
			OnCredentialsChanged();
		}

		private void OnCredentialsChanged()
		{
			CredentialsChanged?.Invoke(this, EventArgs.Empty);
		}

		#region IXmlSerializable

		private const string CredentialElement = "Credential";
		private const string UriAttribute = "Uri";

		XmlSchema IXmlSerializable.GetSchema()
		{
			return null;
		}

		/// <summary>
		/// Reads the Credential elements, each the provider address and the user credentials as JSON
		/// text (<see cref="TerminologyProviderCredential.CredentialString"/>); all of them were kept.
		/// </summary>
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			var isEmpty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (isEmpty)
			{
				return;
			}

			while (reader.MoveToContent() == XmlNodeType.Element)
			{
				var uri = reader.GetAttribute(UriAttribute);
				var credentialText = reader.ReadElementContentAsString();
				_credentials[uri] = new TerminologyProviderCredential(ReadUserCredentials(credentialText), true);
			}
			reader.ReadEndElement();
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			lock (_credentials)
			{
				foreach (var credential in _credentials)
				{
					if (!credential.Value.Persist)
					{
						continue;
					}

					writer.WriteStartElement(CredentialElement);
					writer.WriteAttributeString(UriAttribute, credential.Key);
					writer.WriteString(credential.Value.CredentialString ?? string.Empty);
					writer.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// The user credentials have a constructor for each kind of sign-in: a password one or a token
		/// one.
		/// </summary>
		private static TerminologyUserCredentials ReadUserCredentials(string credentialText)
		{
			if (string.IsNullOrEmpty(credentialText))
			{
				return null;
			}

			var json = JObject.Parse(credentialText);
			var userName = (string)json[nameof(TerminologyUserCredentials.UserName)];
			var userType = json[nameof(TerminologyUserCredentials.UserType)].ToObject<TerminologyUserManagerTokenType>();
			var authToken = (string)json[nameof(TerminologyUserCredentials.AuthToken)];
			if (authToken == null)
			{
				return new TerminologyUserCredentials(userName, (string)json[nameof(TerminologyUserCredentials.Password)], userType);
			}

			return new TerminologyUserCredentials(userName, (string)json[nameof(TerminologyUserCredentials.SamlToken)], authToken,
				json[nameof(TerminologyUserCredentials.ExpirationDate)].ToObject<DateTime>(), userType);
		}

		#endregion
	}
}
