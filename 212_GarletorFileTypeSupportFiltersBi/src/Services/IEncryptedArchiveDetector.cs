namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Services
{
    internal interface IEncryptedArchiveDetector
    {
        /// <summary>
        /// True for an Office document encrypted with a password, which is no zip package.
        /// </summary>
        bool ArchiveHasEncryptedFormat(string filePath);
    }
}
