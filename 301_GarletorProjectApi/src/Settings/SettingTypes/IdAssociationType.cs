namespace Garletor.ProjectApi.Settings.SettingTypes
{
    /// <summary>
    /// What an old and a new id of a migrated project name.
    /// </summary>
    public enum IdAssociationType
    {
        Project,
        LanguageFile
    }
}
