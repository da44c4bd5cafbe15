/*
 * Static accessors for the data, runtime and diagnostics sections of the "garletor.core" section
 * group. The static constructor decides once per AppDomain whether the host's configuration file
 * is a web.config. Each getter then asks either WebConfigurationManager or ConfigurationManager
 * for its section path. Because of the "as" cast, a getter returns null when the section is not
 * declared or has a different type.
 */
namespace Garletor.Core.Configuration
{
using System.Configuration;
using System.Web;
using System.Web.Configuration;
	public static class GarletorCoreConfiguration
   {

      static GarletorCoreConfiguration()
      {
         // The suffix test ignores case, so ".../Web.Config" counts as a web app and
         // "app.exe.config" does not.
         isWebApp = System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile.EndsWith("web.config", System.StringComparison.OrdinalIgnoreCase);
      }

      // Try to cleanly support web apps.  When the application runs inside a
      // web site, the sections are read through the web configuration manager.
      private static readonly bool isWebApp;

		public static DataSection DataSection
		{
			get
			{
            if(isWebApp == true)
            {
               // Each access queries the manager again; no section object is stored in this class.
               return WebConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_DATA) as DataSection;
            }
            else
            {
               return ConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_DATA) as DataSection;
            }
			}
		}

		public static RuntimeSection RuntimeSection
		{
			get
			{
            if(isWebApp == true)
            {
               return WebConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_RUNTIME) as RuntimeSection;
            }
            else
            {
               return ConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_RUNTIME) as RuntimeSection;
            }
			}
		}

		public  static DiagnosticsSection DiagnosticsSection
		{
			get
			{
            if(isWebApp == true)
            {
               return WebConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_DIAGNOSTICS) as DiagnosticsSection;
            }
            else
            {
               return ConfigurationManager.GetSection(GARLETOR_CORE_SECTION_GROUP_DIAGNOSTICS) as DiagnosticsSection;
            }
			}
		}

		private const string GARLETOR_SECTION_DATA = "data";
		private const string GARLETOR_CORE_SECTION_GROUP = "garletor.core";
		/// <summary>
		/// These paths must match the sections declared under the "garletor.core" group in the
		/// host's configuration file.
		/// </summary>
		private const string GARLETOR_CORE_SECTION_GROUP_DATA = "garletor.core/data";
		/// <summary>
		/// Each path is the group name, a slash, then the section name.
		/// </summary>
		private const string GARLETOR_CORE_SECTION_GROUP_RUNTIME = "garletor.core/runtime";
		private const string GARLETOR_CORE_SECTION_GROUP_DIAGNOSTICS = "garletor.core/diagnostics";

    }
}
