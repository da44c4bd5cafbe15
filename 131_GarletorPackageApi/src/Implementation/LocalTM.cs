/*
 * Lists a translation memory's package files by looking up each file reference's id in the
 * package, in reference order; a reference whose file the package no longer holds is left out.
 */
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A translation memory whose files the package carries.
    /// </summary>
    public class LocalTM : TM, ILocalTM
    {
        private readonly Xml.LocalTM _xml;

        internal LocalTM(Package package, Xml.LocalTM localTMXml)
            : base(package, localTMXml)
        {
            _xml = localTMXml;
        }

        public IPackageFile[] PackageFile
        {
            get { return _xml.LocalTMFiles.Select(f => this.Package.GetFile(f.FileGuid)).Where(f => f != null).ToArray(); }
        }
    }
}
