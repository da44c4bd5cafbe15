using System;

namespace Garletor.TranslationStudio.Api.Packaging.Convertors
{
    /// <summary>
    /// A message a package convertor reports while it converts a package.
    /// </summary>
    public class PackageMessageEventArgs : EventArgs
    {
    }
}
