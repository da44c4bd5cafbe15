namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The level of a reported message.
    /// </summary>
    public enum ErrorLevel
    {
        Unspecified,
        Undefined,
        Information,
        Note,
        Warning,
        Error
    }
}
