using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.MultitermServer
{
    /// <summary>
    /// Marks the intent to use this method by a viewer licence, which is the full licence for this particular edition.
    /// </summary>
    public class FinalAttribute : Attribute
    {
    }
}
