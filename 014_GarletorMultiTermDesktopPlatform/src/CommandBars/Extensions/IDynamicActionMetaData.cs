/*
 * Describes one dynamic action through its attribute and its key shortcuts, both for a given user
 * profile and by default.
 */
using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    public interface IDynamicActionMetaData
    {
        DynamicActionAttribute DynamicActionAttribute { get; }

        Keys[] GetShortcuts(IUserProfile userProfileReference);

        Keys[] GetDefaultShortcuts();
    }
}
