namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The kind of encoding a sniffer suggests for the target file.
    /// </summary>
    public enum EncodingCategory
    {
        NotSpecified,
        Unicode,
        Ansi,
        Mac,
        Dos,
        Ebcdic
    }
}
