namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A file the package carries for the translators' reference.
    /// </summary>
    public class ReferenceFile : LocalFile, IReferenceFile
    {
        internal ReferenceFile(Package package, Xml.LocalFile referenceFileXml)
            : base(package, referenceFileXml)
        {
        }
    }
}
