namespace Garletor.Desktop.Platform.Wizard
{
    /// <summary>
    /// One page's entry in a wizard's progress header.
    /// </summary>
    public interface IProgressHeaderItem
    {
    }
}
