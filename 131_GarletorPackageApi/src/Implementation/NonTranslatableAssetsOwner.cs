/*
 * Lets an organization or project act as its own asset list: the constructor builds one asset
 * object over the given asset XML, and each asset member passes straight through to it, so reads
 * and additions land in that XML. The owner's own XML and its asset block are passed separately,
 * and a subclass supplies the block found inside its own XML.
 */
namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// An organization or project: a package object whose assets that are not translated are
    /// those of its <see cref="NonTranslatableAssets"/>.
    /// </summary>
    public abstract class NonTranslatableAssetsOwner : PackageObject, INonTranslatableAssets
    {
        /// <summary>
        /// Holds only the package and the asset XML, so two owner objects over the same XML see the
        /// same assets.
        /// </summary>
        private readonly NonTranslatableAssets _assets;

        internal NonTranslatableAssetsOwner(Package package, Xml.PackageObject xml, Xml.NonTranslatableAssets nonTranslatableAssetsXml)
            : base(package, xml)
        {
            _assets = package.Factory.CreateNonTranslatableAssets(package, nonTranslatableAssetsXml);
        }

        public IReferenceFile[] ReferenceFiles
        {
            get { return _assets.ReferenceFiles; }
        }

        public IReport[] Reports
        {
            get { return _assets.Reports; }
        }

        /// <summary>
        /// Local memories come before remote ones, as the asset object returns them.
        /// </summary>
        public ITM[] TranslationMemories
        {
            get { return _assets.TranslationMemories; }
        }

        public ITermbase[] Termbases
        {
            get { return _assets.Termbases; }
        }

        public IResourceFile[] ResourceFiles
        {
            get { return _assets.ResourceFiles; }
        }

        public IReferenceFile AddReferenceFile(string fileName)
        {
            return _assets.AddReferenceFile(fileName);
        }

        public IReferenceFile AddReferenceFile(IPackageFile packageFile)
        {
            return _assets.AddReferenceFile(packageFile);
        }

        public IReport AddReport(string fileName)
        {
            return _assets.AddReport(fileName);
        }

        public IReport AddReport(IPackageFile packageFile)
        {
            return _assets.AddReport(packageFile);
        }

        public ILocalTM AddLocalTM(string tmName, string[] fileName)
        {
            // Each named file is copied into the package's TM folder before the memory is
            // recorded.
            return _assets.AddLocalTM(tmName, fileName);
        }

        public ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile)
        {
            return _assets.AddLocalTM(tmName, packageFile);
        }

        public IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            // The connection given becomes the memory's only connection and is marked as its
            // default.
            return _assets.AddRemoteTM(tmName, defaultConnectionName, defaultConnectionUrl);
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName)
        {
            return _assets.AddLocalTermbase(termbaseName, fileName);
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile)
        {
            return _assets.AddLocalTermbase(termbaseName, packageFile);
        }

        public IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, System.Uri defaultConnectionUrl)
        {
            return _assets.AddRemoteTermbase(termbaseName, defaultConnectionName, defaultConnectionUrl);
        }

        /// <summary>
        /// The file is copied into the package's ResourceFile folder first.
        /// </summary>
        public IResourceFile AddResourceFile(string fileName)
        {
            return _assets.AddResourceFile(fileName);
        }

        public IResourceFile AddResourceFile(IPackageFile packageFile)
        {
            return _assets.AddResourceFile(packageFile);
        }
    }
}
