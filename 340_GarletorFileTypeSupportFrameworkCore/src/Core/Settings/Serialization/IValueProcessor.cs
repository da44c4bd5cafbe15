using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.Serialization
{
    /// <summary>
    /// Writes setting values by name; a value equal to its default is not kept.
    /// </summary>
    public interface IValueProcessor
    {
        void Process<T>(string name, T value, T defaultValue);

        void Process<T>(string name, List<T> value, List<T> defaultValue) where T : ISettingsClass, new();
    }
}
