namespace Garletor.Desktop.Platform.Extensions
{
    /// <summary>
    /// True while the active view has view parts to select among.
    /// </summary>
    public interface ISelectViewPartCondition : ICondition
    {
    }
}
