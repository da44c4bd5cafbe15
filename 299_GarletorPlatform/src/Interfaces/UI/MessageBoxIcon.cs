/*
 * Four message-box icon kinds, with explicit fixed values 0 to 3.
 */
namespace Garletor.Platform.Interfaces.UI
{
    public enum MessageBoxIcon
    {
        Information = 0,
        Question = 1,
        Warning = 2,
        Error = 3,
    }
}
