using Garletor.Desktop.Platform.Extensions;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// True while the active view has view parts to select among.
    /// </summary>
    public interface ISelectViewPartCondition : ICondition
    {
    }
}
