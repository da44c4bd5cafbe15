/*
 * Reports whether the studio license from the plugin manager is authorized, which edition it is,
 * and whether a feature is active. Each member resolves the license again through GetLicense, so
 * no state is kept between calls.
 */
namespace Garletor.TranslationStudioAutomation.Licensing
{
    using Desktop.Platform.PluginManagement;
    using Platform.Interfaces.Licensing;

    public static class LicenseChecker
    {
        public static bool IsLicensed
        {
            get
            {
                var studioLicense = GetLicense();
                return studioLicense.IsLicenseAuthorized();
            }
        }
		public static StudioEdition CurrentEdition
		{
			get
			{
				var studioLicense = GetLicense();
				if (!studioLicense.IsLicenseAuthorized()) return StudioEdition.None;

				// The checks run in this order, so a license with several flags set reports the
				// first match. An authorized license with no flag set reports Unknown.
				if (studioLicense.IsSubscription) return StudioEdition.Subscription;
				if (studioLicense.IsProfessional) return StudioEdition.Professional;
				if (studioLicense.IsFreelance) return StudioEdition.Freelance;
				if (studioLicense.IsExpress) return StudioEdition.Express;

				return StudioEdition.Unknown;
			}
		}

        private static IStudioLicense GetLicense()
        {
            return StudioPluginManager.Resolve<IStudioLicense>();
        }

		public static bool IsFeatureLicensed(StudioFeature studioFeature)
		{
            switch (studioFeature)
            {
                // Only this feature is looked up, by its enum name. Every other value returns
                // false without resolving a license.
                case StudioFeature.AllowSupportingApplications:
                    var studioLicense = GetLicense();
                    return studioLicense.IsFeatureActive(studioFeature.ToString());
            }
            return false;
		}
    }
}
