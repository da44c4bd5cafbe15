/*
 * Declares a contract for checking whether a list of projects can be packaged, and for packaging
 * them.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Packaging.Helpers
{
    public interface ICreateProjectPackageHelper
    {
        bool CanCreateProjectPackage(IList<IProject> projects);
        void CreateProjectPackage(IList<IProject> projects);
    }
}
