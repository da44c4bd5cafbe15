/*
 * Runtime configuration section holding three child elements: security, authentication and
 * springBase. Each element is read through the base indexer under the same constant that names its
 * ConfigurationProperty attribute.
 */
using System.Configuration;

namespace Garletor.Core.Configuration
{
	/// <summary>
	/// Runtime configuration.
	/// </summary>
	public class RuntimeSection : ConfigurationSection
	{
		private const string ELEMENET_SECURITY = "security";
		private const string ELEMENET_AUTHENTICATION = "authentication";
		private const string ELEMENET_SPRINGBASE = "springBase";

		/// <summary>
		/// Default ctor.
		/// </summary>
		public RuntimeSection()
		{
		}

		/// <summary>
		/// The attributes and the indexer share the ELEMENET_ constants.
		/// </summary>
		[ConfigurationProperty(ELEMENET_SECURITY)]
		public SecurityElement SecurityElement
		{
			get { return (SecurityElement)base[ELEMENET_SECURITY]; }
		}

		[ConfigurationProperty(ELEMENET_AUTHENTICATION)]
		public AuthenticationElement AuthenticationElement
		{
			get { return (AuthenticationElement)base[ELEMENET_AUTHENTICATION]; }
		}

		[ConfigurationProperty(ELEMENET_SPRINGBASE)]
		public SpringBaseElement SpringBase
		{
			get
			{
				// The indexer's value is cast only when it is non-null; otherwise the getter
				// returns null explicitly.
				if (base[ELEMENET_SPRINGBASE] != null)
					return (SpringBaseElement)base[ELEMENET_SPRINGBASE];
				else
					return null;
			}
		}
	}
}
