using System;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    /// <summary>
    /// Raised by a package convertor when it has converted a package.
    /// </summary>
    public class ConvertPackageEventArgs : EventArgs
    {
    }
}
