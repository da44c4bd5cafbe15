using System;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// A place in the application's command bars that a plug-in can name: its path, its neighbours and
    /// the kind of command bar item (by its location attribute type) that it stands for.
    /// </summary>
    public abstract class AbstractLocation : ILocation
    {
        public virtual string Path { get; set; } = string.Empty;

        public virtual string InsertBefore { get; set; } = string.Empty;

        public virtual string InsertAfter { get; set; } = string.Empty;

        public virtual Type TargetAttributeType { get; set; }

        public uint ZIndex { get; set; }

        public bool IsSeparator { get; set; }
    }
}
