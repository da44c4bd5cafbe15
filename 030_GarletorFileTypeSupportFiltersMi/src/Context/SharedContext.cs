namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context
{
    /// <summary>
    /// What the parts of one conversion share: where the package was unpacked.
    /// </summary>
    internal class SharedContext
    {
        public string ExtractedArchivePath { get; set; }
    }
}
