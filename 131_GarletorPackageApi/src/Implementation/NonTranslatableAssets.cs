/*
 * Keeps the lists of reference files, reports, translation memories, termbases and resource files
 * held in one XML asset block, and adds to them. Each read property maps its XML list to objects
 * through the package's factory. Each add method that takes a file name first copies the file into
 * the package through the private helper, then hands the package file to the overload that records
 * it, so both overloads end in the same kind of entry. Remote memories and termbases hold only a
 * name and one default connection.
 */
using System;
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// The reference files, reports, translation memories, termbases and resource files of an
    /// organization or project. A file given by name is first added to the package, in the folder
    /// named after its role.
    /// </summary>
    public class NonTranslatableAssets : INonTranslatableAssets
    {
        private readonly Package _package;
        private readonly Xml.NonTranslatableAssets _xml;

        internal NonTranslatableAssets(Package package, Xml.NonTranslatableAssets nonTranslatableAssetsXml)
        {
            _package = package;
            _xml = nonTranslatableAssetsXml;
        }

        private Factory Factory
        {
            get { return _package.Factory; }
        }

        public IReferenceFile[] ReferenceFiles
        {
            get { return _xml.ReferenceFiles.Select(f => (IReferenceFile)this.Factory.CreateReferenceFile(_package, f)).ToArray(); }
        }

        public IReport[] Reports
        {
            get { return _xml.ReportFiles.Select(f => (IReport)this.Factory.CreateReport(_package, f)).ToArray(); }
        }

        public ITM[] TranslationMemories
        {
            get
            {
                // Local memories come first, in list order, then remote ones; termbases below are
                // ordered the same way.
                return _xml.TMs.LocalTMs.Select(t => (ITM)this.Factory.CreateLocalTM(_package, t))
                    .Concat(_xml.TMs.RemoteTMs.Select(t => (ITM)this.Factory.CreateRemoteTM(_package, t))).ToArray();
            }
        }

        public ITermbase[] Termbases
        {
            get
            {
                return _xml.Termbases.LocalTermbases.Select(t => (ITermbase)this.Factory.CreateLocalTermbase(_package, t))
                    .Concat(_xml.Termbases.RemoteTermbases.Select(t => (ITermbase)this.Factory.CreateRemoteTermbase(_package, t))).ToArray();
            }
        }

        public IResourceFile[] ResourceFiles
        {
            get { return _xml.ResourceFiles.Select(f => (IResourceFile)this.Factory.CreateResourceFile(_package, f)).ToArray(); }
        }

        public IReferenceFile AddReferenceFile(string fileName)
        {
            // If the copy into the package throws, the package's exception passes up and no
            // reference is recorded.
            return AddReferenceFile(AddFile(fileName, FileRole.ReferenceFile));
        }

        public IReferenceFile AddReferenceFile(IPackageFile packageFile)
        {
            // The reference holds the file's name and id; the file itself stays in the package's
            // file list, and the two are linked only by that id.
            Xml.LocalFile fileXml = new Xml.LocalFile { Name = packageFile.Name, FileGuid = packageFile.Guid };
            _xml.ReferenceFiles.Add(fileXml);
            return this.Factory.CreateReferenceFile(_package, fileXml);
        }

        public IReport AddReport(string fileName)
        {
            return AddReport(AddFile(fileName, FileRole.Report));
        }

        public IReport AddReport(IPackageFile packageFile)
        {
            Xml.LocalFile fileXml = new Xml.LocalFile { Name = packageFile.Name, FileGuid = packageFile.Guid };
            _xml.ReportFiles.Add(fileXml);
            return this.Factory.CreateReport(_package, fileXml);
        }

        public ILocalTM AddLocalTM(string tmName, string[] fileName)
        {
            // ToArray copies every named file before the memory is made; if one copy throws, the
            // files already copied stay in the package and no memory entry is added.
            return AddLocalTM(tmName, fileName.Select(f => AddFile(f, FileRole.TM)).ToArray());
        }

        public ILocalTM AddLocalTM(string tmName, IPackageFile[] packageFile)
        {
            Xml.LocalTM tmXml = new Xml.LocalTM { Name = tmName };
            // File references keep the array's order; an empty array gives a memory with no files.
            tmXml.LocalTMFiles.AddRange(packageFile.Select(f => new Xml.FileRef { FileGuid = f.Guid }));
            _xml.TMs.LocalTMs.Add(tmXml);
            return this.Factory.CreateLocalTM(_package, tmXml);
        }

        public IRemoteTM AddRemoteTM(string tmName, string defaultConnectionName, Uri defaultConnectionUrl)
        {
            Xml.RemoteTM tmXml = new Xml.RemoteTM { Name = tmName };
            // The URL is stored as the text of Uri.ToString and this only connection is marked as
            // default; a null URL throws before anything is added to the lists.
            tmXml.TMConnections.Add(new Xml.RemoteConnection { Name = defaultConnectionName, Url = defaultConnectionUrl.ToString(), IsDefault = true });
            _xml.TMs.RemoteTMs.Add(tmXml);
            return this.Factory.CreateRemoteTM(_package, tmXml);
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, string[] fileName)
        {
            return AddLocalTermbase(termbaseName, fileName.Select(f => AddFile(f, FileRole.Termbase)).ToArray());
        }

        public ILocalTermbase AddLocalTermbase(string termbaseName, IPackageFile[] packageFile)
        {
            Xml.LocalTermbase termbaseXml = new Xml.LocalTermbase { Name = termbaseName };
            termbaseXml.LocalTermbaseFiles.AddRange(packageFile.Select(f => new Xml.FileRef { FileGuid = f.Guid }));
            _xml.Termbases.LocalTermbases.Add(termbaseXml);
            return this.Factory.CreateLocalTermbase(_package, termbaseXml);
        }

        public IRemoteTermbase AddRemoteTermbase(string termbaseName, string defaultConnectionName, Uri defaultConnectionUrl)
        {
            Xml.RemoteTermbase termbaseXml = new Xml.RemoteTermbase { Name = termbaseName };
            termbaseXml.TermbaseConnections.Add(new Xml.RemoteConnection { Name = defaultConnectionName, Url = defaultConnectionUrl.ToString(), IsDefault = true });
            _xml.Termbases.RemoteTermbases.Add(termbaseXml);
            return this.Factory.CreateRemoteTermbase(_package, termbaseXml);
        }

        public IResourceFile AddResourceFile(string fileName)
        {
            return AddResourceFile(AddFile(fileName, FileRole.ResourceFile));
        }

        public IResourceFile AddResourceFile(IPackageFile packageFile)
        {
            // Resource files use their own XML type, while reference files and reports share the
            // local file type.
            Xml.ResourceFile fileXml = new Xml.ResourceFile { Name = packageFile.Name, FileGuid = packageFile.Guid };
            _xml.ResourceFiles.Add(fileXml);
            return this.Factory.CreateResourceFile(_package, fileXml);
        }

        private IPackageFile AddFile(string fileName, FileRole role)
        {
            // The role's enum name is the folder, so a reference file a.pdf lands at
            // ReferenceFile/a.pdf in the package; adding a file of the same name and role again
            // replaces the package's earlier entry for that path.
            return _package.AddFile(fileName, role.ToString(), role);
        }
    }
}
