using Garletor.ProjectApi.Settings;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// object that has settings
    /// </summary>
    public interface IObjectWithSettings
    {
        /// <summary>
        /// settings of the object
        /// </summary>
        Garletor.Core.Settings.ISettingsBundle Settings { get; set; }
    }
}
