/*
 * Releases the studio license from the plugin manager. If resolving it throws a
 * NullReferenceException, the method returns without releasing anything.
 */
namespace Garletor.TranslationStudioAutomation.Licensing
{
    using Desktop.Platform.PluginManagement;
    using Platform.Interfaces.Licensing;

    public class LicenseManager
    {
        public static void ReleaseLicense()
        {
            IStudioLicense license;

            try
            {
                license = StudioPluginManager.Resolve<IStudioLicense>();
            }
            catch (System.NullReferenceException)
            {
                return;
            }

            license.ReleaseLicense();
        }
    }
}
