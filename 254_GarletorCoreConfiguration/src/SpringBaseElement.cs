/*
 * Configuration element with one required key attribute, path, exposed read-only.
 */
using System.Configuration;

namespace Garletor.Core.Configuration
{
	public class SpringBaseElement : ConfigurationElement
	{
		private const string ATTRIB_PATH = "path";

		public SpringBaseElement()
		{ }

		[ConfigurationProperty(ATTRIB_PATH, IsRequired = true, IsKey = true)]
		public string Path
		{
			get { return ((string)base[ATTRIB_PATH]); }
		}
	}
}
