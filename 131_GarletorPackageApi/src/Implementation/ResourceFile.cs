namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A package file that is a resource: filter settings, a report template or another.
    /// </summary>
    public class ResourceFile : LocalFile, IResourceFile
    {
        private readonly Xml.ResourceFile _xml;

        internal ResourceFile(Package package, Xml.ResourceFile resourceFileXml)
            : base(package, resourceFileXml)
        {
            _xml = resourceFileXml;
        }

        public ResourceType Type
        {
            get { return _xml.Type; }
            set { _xml.Type = value; }
        }
    }
}
