using System.Configuration;

namespace Garletor.Core.Configuration
{
	/// <summary>
	/// Configuration element with one required key attribute, identityMode, read as
	/// GarletorSecurityMode (Thread or Service). Its declared default is "Service".
	/// </summary>
	public class SecurityElement : ConfigurationElement
	{
		public enum GarletorSecurityMode
		{
			Thread,
			Service
		}

		public SecurityElement()
		{
		}

		[ConfigurationProperty("identityMode", DefaultValue = "Service", IsRequired = true, IsKey = true)]
		public GarletorSecurityMode IdentityMode
		{
			get
			{
				return (GarletorSecurityMode)base["identityMode"];
			}
		}
	}
}
