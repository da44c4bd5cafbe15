using System;
using System.IO;
using System.Xml.Serialization;

namespace Garletor.LanguagePlatform.BeGlobalCommunity
{
	/// <summary>
	/// A user's settings for the community translation service: the service address, the user and
	/// their API key, and what the service said of the account. Serialized as XML into the
	/// provider's state.
	/// </summary>
	[Serializable]
	public class Settings
	{
		/// <summary>
		/// The service address used when the settings name none.
		/// </summary>
		public static readonly string DefaultServiceUrl = new Uri(Constants.CommumityApiNamespace).GetLeftPart(UriPartial.Authority);

		public Settings()
		{
			ServiceUrl = DefaultServiceUrl;
			Timeout = 100 * 1000;
		}

		/// <summary>
		/// The address of the service the requests go to.
		/// </summary>
		public string ServiceUrl { get; set; }

		[XmlIgnore]
		public Uri ServiceUri => new Uri(string.IsNullOrEmpty(ServiceUrl) ? DefaultServiceUrl : ServiceUrl);

		/// <summary>
		/// How long a request may take, in milliseconds.
		/// </summary>
		public int Timeout { get; set; }

		public string UserId { get; set; }

		public string ApiKey { get; set; }

		public string UserEmailAddress { get; set; }

		public string UserFirstName { get; set; }

		public string UserLastName { get; set; }

		public bool Active { get; set; }

		public bool Confirmed { get; set; }

		public bool ExistingUser { get; set; }

		public string Serialize()
		{
			using (StringWriter w = new StringWriter())
			{
				new XmlSerializer(typeof(Settings)).Serialize(w, this);
				return w.ToString();
			}
		}

		public static Settings Deserialize(string data)
		{
			using (StringReader r = new StringReader(data))
				return (Settings)new XmlSerializer(typeof(Settings)).Deserialize(r);
		}
	}
}
