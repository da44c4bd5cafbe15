using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.Serialization
{
    /// <summary>
    /// Reads setting values by name.
    /// </summary>
    public interface IValueGetter
    {
        /// <summary>
        /// The value of the setting, or <paramref name="defaultValue"/> when it is not there.
        /// </summary>
        T GetValue<T>(string name, T defaultValue);

        List<string> GetStringList(string name, List<string> defaultValue);

        /// <summary>
        /// The list of settings classes kept under the name, or <paramref name="defaultValue"/> when it is not there.
        /// </summary>
        List<T> GetCompositeList<T>(string name, List<T> defaultValue) where T : ISettingsClass, new();
    }
}
