namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The severity of a comment.
    /// </summary>
    public enum Severity
    {
        Undefined,
        Low,
        Medium,
        High
    }
}
