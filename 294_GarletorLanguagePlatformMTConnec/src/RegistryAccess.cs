using Microsoft.Win32;
using Garletor.LanguagePlatform.BeGlobalCommunity;

namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity
{
	/// <summary>
	/// The account an earlier version of the provider kept in the current user's registry, before
	/// credentials went to the translation provider credential store: read once, moved to the store and
	/// cleared (see <see cref="TranslationProviderPluginFactory"/>).
	/// </summary>
	internal static class RegistryAccess
	{
		private const string AccountKey = @"Software\Garletor\BeGlobalCommunity";

		/// <summary>The account kept in the registry, or null when there is none.</summary>
		public static Settings GetUserAccountDetails()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AccountKey))
			{
				if (key == null)
					return null;
				return new Settings
				{
					UserId = key.GetValue("UserId") as string,
					ApiKey = key.GetValue("ApiKey") as string,
					UserEmailAddress = key.GetValue("UserEmailAddress") as string,
					UserFirstName = key.GetValue("UserFirstName") as string,
					UserLastName = key.GetValue("UserLastName") as string
				};
			}
		}

		public static void ClearUserAccountDetails()
		{
			Registry.CurrentUser.DeleteSubKeyTree(AccountKey, false);
		}
	}
}
