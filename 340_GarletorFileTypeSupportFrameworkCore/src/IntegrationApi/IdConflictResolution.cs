namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// What happens when an object is published under an id that is taken.
    /// </summary>
    public enum IdConflictResolution
    {
        ThrowException,
        KeepOld,
        OverwriteOldWithNew
    }
}
