namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A translation of a source document, with its word counts.
    /// </summary>
    public class TargetItem : Item, ITargetItem
    {
        private readonly Xml.TargetItem _xml;

        internal TargetItem(Package package, Xml.TargetItem targetItemXml)
            : base(package, targetItemXml, FileRole.TargetFile)
        {
            _xml = targetItemXml;
        }

        public IWordCountInformation WordCounts
        {
            get { return this.Package.Factory.CreateWordCountInformation(_xml.WordCountInformation); }
        }
    }
}
