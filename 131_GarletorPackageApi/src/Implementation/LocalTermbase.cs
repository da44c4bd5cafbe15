/*
 * Lists a termbase's package files by looking up each file reference's id in the package, keeping
 * reference order; a reference whose file the package no longer holds is left out.
 */
using System.Linq;

namespace Garletor.PackageApi.Implementation
{
    /// <summary>
    /// A termbase whose files the package carries.
    /// </summary>
    public class LocalTermbase : Termbase, ILocalTermbase
    {
        private readonly Xml.LocalTermbase _xml;

        internal LocalTermbase(Package package, Xml.LocalTermbase localTermbaseXml)
            : base(package, localTermbaseXml)
        {
            _xml = localTermbaseXml;
        }

        public IPackageFile[] PackageFile
        {
            get { return _xml.LocalTermbaseFiles.Select(f => this.Package.GetFile(f.FileGuid)).Where(f => f != null).ToArray(); }
        }
    }
}
