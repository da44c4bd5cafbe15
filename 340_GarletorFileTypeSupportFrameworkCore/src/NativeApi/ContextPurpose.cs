namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// What a context is for.
    /// </summary>
    public enum ContextPurpose
    {
        Undefined,
        None,
        Information,
        Match,
        Location,
        StyleInformation,
        System,
        Transfer
    }
}
