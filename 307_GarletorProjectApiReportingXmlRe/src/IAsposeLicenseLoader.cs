/*
 * Declares how an Aspose license gets loaded, with a boolean for success.
 */
namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    public interface IAsposeLicenseLoader
    {
        bool LoadAsposeLicense();
    }
}
