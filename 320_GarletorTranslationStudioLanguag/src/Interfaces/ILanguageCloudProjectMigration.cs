/*
 * Checks existing projects to find those needing migration.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ILanguageCloudProjectMigration
    {
        void CheckProjectsForMigration();
    }
}
