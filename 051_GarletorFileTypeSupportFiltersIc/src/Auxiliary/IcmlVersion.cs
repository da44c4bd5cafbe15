namespace Garletor.FileTypeSupport.Filters.Icml.Auxiliary
{
    /// <summary>
    /// The InDesign version an ICML document was written by; the file information (XMP) nodes differ between them.
    /// </summary>
    internal enum IcmlVersion
    {
        CS4,
        CS5
    }
}
