/*
 * Pairs a file type definition id with that file type's profile, as one serializable record.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectMigrationWizard.SaveData;

public class FileTypeConfigurationProfile
{
    public string ComponentBuilderId { get; set; }
    public FileTypeProfile Profile { get; set; }
}
