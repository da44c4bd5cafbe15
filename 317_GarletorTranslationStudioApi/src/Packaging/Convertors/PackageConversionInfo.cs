namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    /// <summary>
    /// What a package convertor is given to convert a package or a return package.
    /// </summary>
    public class PackageConversionInfo
    {
    }
}
