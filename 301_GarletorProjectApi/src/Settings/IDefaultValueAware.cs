namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings group that can tell whether a setting still holds its default value.
    /// </summary>
    public interface IDefaultValueAware
    {
        bool IsDefaultValue(string settingId);
    }
}
