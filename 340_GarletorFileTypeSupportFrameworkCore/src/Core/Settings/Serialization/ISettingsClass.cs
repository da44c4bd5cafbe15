namespace Garletor.FileTypeSupport.Framework.Core.Settings.Serialization
{
    /// <summary>
    /// Settings that read and write their values by name through a value getter and a value processor.
    /// </summary>
    public interface ISettingsClass
    {
        void ResetToDefaults();

        void Read(IValueGetter valueGetter);

        void Save(IValueProcessor valueProcessor);
    }
}
