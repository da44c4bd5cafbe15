/*
 * Query extension that keeps only project files implementing the reference-file interface and
 * yields them typed as that interface.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using System.Linq;

namespace Garletor.TranslationStudio.Common.Files
{
    public static class FileFilter
    {
        public static IQueryable<IReferenceFile> FilterReferenceFiles(this IQueryable<IProjectFile> files)
        {
            return files.Where(file => file is IReferenceFile).Select(file => file as IReferenceFile);
        }
    }
}
