using System;
using System.Threading.Tasks;

namespace Garletor.Core.Package
{
    /// <summary>
    /// A reader for targeting <see cref="T:Garletor.Core.Package.PackageProject"/> definition files.
    /// </summary>
    public interface IPackageProjectReader : IDisposable
    {
        /// <summary>
        /// Starts the reading of the underlying <see cref="T:Garletor.Core.Package.PackageProject"/> definition files.
        /// </summary>
        System.Threading.Tasks.Task<Garletor.Core.Package.PackageProject> ReadAsync();
    }
}
