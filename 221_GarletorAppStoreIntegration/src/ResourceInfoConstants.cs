/*
 * Holds link targets and image file names for four resource entries: documentation, app store,
 * community app store and developers. It builds a pack URI for each image, locating it under
 * Resources in the Garletor.AppStoreIntegrationPlugin assembly.
 */
namespace Garletor.AppStoreIntegration
{
	internal static class ResourceInfoConstants
	{
		public const string URL_DOCUMENTATION = "https://docs.vendor.example/Studio/Appstore";

		public const string URL_APPSTORE = "https://appstore.vendor.example/";

		public const string URL_COMMUNITY_APPSTORE = "https://community.vendor.example/product-groups/portfolio/";

		public const string URL_DEVELOPERS = "https://developers.vendor.example/";

		public const string IMAGE_DOCUMENTATION = "resources_wiki.jpg";

		public const string IMAGE_APPSTORE = "resources_appstore.jpg";

		public const string IMAGE_COMMUNITY_APPSTORE = "resources_appstore_community.jpg";

		public const string IMAGE_DEVELOPERS = "resources_developers.jpg";

		/// <summary>
		/// These are static readonly rather than const because string.Format runs during type
		/// initialization. The application:,,, and ;component/ form points at a resource compiled
		/// into the named assembly. For example, this value ends in Resources/resources_wiki.jpg.
		/// </summary>
		public static readonly string IMAGE_SOURCE_WIKI = string.Format("pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/{0}", IMAGE_DOCUMENTATION);

		public static readonly string IMAGE_SOURCE_APPSTORE = string.Format("pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/{0}", IMAGE_APPSTORE);

		public static readonly string IMAGE_SOURCE_COMMUNITY_APPSTORE = string.Format("pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/{0}", IMAGE_COMMUNITY_APPSTORE);

		public static readonly string IMAGE_SOURCE_DEVELOPERS = string.Format("pack://application:,,,/Garletor.AppStoreIntegrationPlugin;component/Resources/{0}", IMAGE_DEVELOPERS);
	}
}
