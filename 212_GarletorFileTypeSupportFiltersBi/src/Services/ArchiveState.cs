namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    /// <summary>
    /// What opening a workbook's package shows of it.
    /// </summary>
    internal enum ArchiveState
    {
        Valid,
        Corrupt,
        /// <summary>
        /// An encrypted workbook (a compound file holding the encrypted package): one protected by a password, the
        /// sniffer's name for it.
        /// </summary>
        EncryptedDocument,
        PasswordProtected = EncryptedDocument
    }
}
