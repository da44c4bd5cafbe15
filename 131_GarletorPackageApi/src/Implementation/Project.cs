using System;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A project of an organization: its dates, its configuration (one of the organization's),
    /// its source documents and the assets it carries that are not translated.
    /// </summary>
    public class Project : NonTranslatableAssetsOwner, IProject
    {
        private readonly Organization _organization;
        private readonly Xml.Project _xml;

        internal Project(Organization organization, Xml.Project projectXml)
            : base(organization.Package, projectXml, projectXml.NonTranslatableAssets)
        {
            _organization = organization;
            _xml = projectXml;
        }

        public string CreatedBy
        {
            get { return _xml.CreatedBy; }
            set { _xml.CreatedBy = value; }
        }

        public DateTime CreatedAt
        {
            get { return _xml.CreatedAt; }
            set { _xml.CreatedAt = value; }
        }

        public DateTime DueDate
        {
            get { return _xml.DueDate; }
            set { _xml.DueDate = value; }
        }

        /// <summary>
        /// The organization's configuration the project uses; null when none is set.
        /// </summary>
        public IConfiguration Configuration
        {
            get { return _organization.Configurations.FirstOrDefault(c => c.Guid == _xml.ConfigurationGuid); }
            set { _xml.ConfigurationGuid = value == null ? Guid.Empty : value.Guid; }
        }

        public ISourceItem[] SourceItems
        {
            get { return _xml.SourceItems.Select(s => (ISourceItem)this.Package.Factory.CreateSourceItem(this.Package, s)).ToArray(); }
        }

        public ISourceItem AddSourceItem(string Name)
        {
            Xml.SourceItem sourceItemXml = new Xml.SourceItem { Name = Name };
            _xml.SourceItems.Add(sourceItemXml);
            return this.Package.Factory.CreateSourceItem(this.Package, sourceItemXml);
        }

        /// <summary>
        /// Adds the file to the package as a source file, under the path, and a source document of it.
        /// </summary>
        public ISourceItem AddSourceItem(string Name, string fileName, string Path)
        {
            return AddSourceItem(Name, this.Package.AddFile(fileName, Path, FileRole.SourceFile));
        }

        public ISourceItem AddSourceItem(string Name, IPackageFile sourceFile)
        {
            ISourceItem sourceItem = AddSourceItem(Name);
            sourceItem.AddFile(sourceFile);
            return sourceItem;
        }
    }
}
