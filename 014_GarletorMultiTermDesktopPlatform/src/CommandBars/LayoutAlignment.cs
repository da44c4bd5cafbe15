/*
 * Default is the first member, value 0, so an unset LayoutAlignment reads as Default.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public enum LayoutAlignment
    {
        Default,
        Near,
        Center,
        Far
    }
}
