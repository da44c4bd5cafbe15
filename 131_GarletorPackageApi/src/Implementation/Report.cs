namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A report the package carries.
    /// </summary>
    public class Report : LocalFile, IReport
    {
        internal Report(Package package, Xml.LocalFile reportXml)
            : base(package, reportXml)
        {
        }
    }
}
