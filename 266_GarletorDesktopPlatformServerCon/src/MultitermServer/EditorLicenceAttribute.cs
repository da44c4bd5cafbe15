using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer
{
    /// <summary>
    /// Marks the intent to use this method by a editor licence.
    /// </summary>
    public class EditorLicenceAttribute : Attribute
    {
    }
}
