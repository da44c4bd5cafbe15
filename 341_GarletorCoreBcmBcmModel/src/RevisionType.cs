namespace Garletor.Core.Bcm.BcmModel
{
    /// <summary>
    /// The kind of a tracked change.
    /// </summary>
    public enum RevisionType
    {
        None,
        NoType,
        Inserted,
        Deleted,
        Delete,
        Accept,
        Automatic,
        Insert
    }
}
